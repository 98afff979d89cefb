/*
 * Holds combinable flags for assignment regex options: BothSides and PrefixForm.
 */
using System;

namespace Ralsavel.Core.SourceCode
{
    [Flags]
    public enum CodeVarAssignmentFlags
    {
        None = 0,
        BothSides = 1,
        PrefixForm = 2,
    }
}
