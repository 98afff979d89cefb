/*
 * Lists the region fix targets, with All as the zero value.
 */
namespace Ralsavel.Core.SourceCode
{
    public enum CodeRegionFixType
    {
        All = 0,
        Scope = 1,
        Quote = 2,
        SingleLineComment = 3,
        MultiLineComment = 4,
    }
}
