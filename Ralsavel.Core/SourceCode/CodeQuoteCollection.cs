/*
 * Scope collection for quote chars that also carries an escape symbol and the MultiLineSymbol that
 * CodeChecker treats as a verbatim marker. Both symbols are empty by default, and Check reads them
 * at the start of each pass.
 */
namespace Ralsavel.Core.SourceCode
{
    public sealed class CodeQuoteCollection : CodeScopeCollection
    {
        // private methods
        private void construct(char? escapeSymbol, char? multiLineSymbol)
        {
            this.EscapeSymbol = escapeSymbol;
            this.MultiLineSymbol = multiLineSymbol;
        }

        // constructors
        public CodeQuoteCollection()
        {
            this.construct(null, null);
        }

        // public properties
        public CodeSpecialSymbol EscapeSymbol { get; set; }
        public CodeSpecialSymbol MultiLineSymbol { get; set; }
    }
}
