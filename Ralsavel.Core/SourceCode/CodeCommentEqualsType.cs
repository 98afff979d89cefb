/*
 * Lists the two comment equality modes, with Normal as the zero value.
 */
namespace Ralsavel.Core.SourceCode
{
    public enum CodeCommentEqualsType
    {
        Normal = 0,
        DoNotRollBack = 1,
    }
}
