using System;

namespace Ralsavel.Shell
{
    /// <summary>
    /// Flags; each affect type has its own bit, so a HasFlag test for ElseSet
    /// needs only that bit.
    /// </summary>
    [Flags]
    public enum RuleVariableAffectType
    {
        None = 0,

        Using = 1,

        ThenSet = 1 << 1,

        ElseSet = 1 << 2
    }
}
