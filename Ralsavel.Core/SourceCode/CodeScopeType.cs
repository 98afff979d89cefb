/*
 * Lists the scope kinds, with Normal as the zero value.
 */
namespace Ralsavel.Core.SourceCode
{
    public enum CodeScopeType
    {
        Normal = 0,
        EndOfLineSensitive = 1,
        MultiLineSensitive = 2,
    }
}
