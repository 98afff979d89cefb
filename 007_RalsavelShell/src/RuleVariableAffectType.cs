using System;

namespace Ralsavel.Shell
{
    /// <summary>
    /// Flags; ElseSet is 3, which is Using combined with ThenSet, so a HasFlag test for ElseSet
    /// also needs both of those bits.
    /// </summary>
    [Flags]
    public enum RuleVariableAffectType
    {
        None = 0,

        Using = 1,

        ThenSet = 1 << 1,

        ElseSet = 3
    }
}
