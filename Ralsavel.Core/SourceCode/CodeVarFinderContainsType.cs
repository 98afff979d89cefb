/*
 * Lists the ways a variable can appear in code, with AssignedOrUsed as the zero value.
 */
namespace Ralsavel.Core.SourceCode
{
    public enum CodeVarFinderContainsType
    {
        AssignedOrUsed = 0,
        Assigned = 1,
        Used = 2,
        AssignedAndUsed = 3,
        AssignedOnly = 4,
        UsedOnly = 5,
    }
}
