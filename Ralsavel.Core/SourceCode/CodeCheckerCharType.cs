/*
 * Lists the character kinds used by the code checker: none, scope and quote.
 */
namespace Ralsavel.Core.SourceCode
{
    public enum CodeCheckerCharType
    {
        None = 0,
        Scope = 1,
        Quote = 2,
    }
}
