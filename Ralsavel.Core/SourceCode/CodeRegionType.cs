/*
 * Lists the code region kinds, with None as the zero value.
 */
namespace Ralsavel.Core.SourceCode
{
    public enum CodeRegionType
    {
        None = 0,
        Scope = 1,
        Quote = 2,
        SingleLineComment = 3,
        MultiLineComment = 4,
    }
}
