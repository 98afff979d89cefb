/*
 * Lists the region fix modes, with None as the zero value.
 */
namespace Ralsavel.Core.SourceCode
{
    public enum CodeCheckerRegionFixMode
    {
        None = 0,
        FixLineEndings = 1,
        FixLineEndingsAndSpaces = 2,
    }
}
