/*
 * Carries the outcome of one CodeChecker pass: the produced string, the original input, the index
 * and char of the first error, and the regions found. The constructor derives ErrorChar, a short
 * preview of the source and a readable Message once, so later reads are plain property gets. A
 * result counts as a success when ExpectedChar is null or holds '\0'. Otherwise Message is
 * formatted from the error index and from values derived from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsavel.Core.SourceCode
{
    public sealed class CodeCheckerResults : ICodeContainer
    {
        // private methods
        private void construct(CodeCheckerOptions options, string sourceString, string initialString, string initialStringWithoutComments,
            int errorIndex, CodeCheckerExpectedChar expectedChar)
        {
            this.Options = options;
            this.SourceString = sourceString;
            this.InitialString = initialString;
            this.InitialStringWithoutComments = initialStringWithoutComments;
            this.ErrorIndex = errorIndex;
            // ErrorChar is only read when ErrorIndex lies inside SourceString.
            this.ErrorChar = sourceString != default(string) && errorIndex >= 0 && errorIndex < sourceString.Length
                ? sourceString[errorIndex] : default(char?);
            this.ExpectedChar = expectedChar;
            // A null or empty source leaves PreviewString null.
            if (this.SourceString != default(string) && this.SourceString.Length > 0 && this.PreviewString == default(string))
            {
                // In the preview, each "\r\n" or "\n" becomes a space and tabs become spaces.
                // "..." is appended when the source is longer than the window.
                var preview = new CodeTextPreview(this.SourceString, RS.ResultWindowSize);
                this.PreviewString = preview.GetPreview();
            }
            // Message must be built last, because it reads ExpectedChar, ErrorIndex, ErrorChar and
            // PreviewString set above. Regions is assigned only afterwards, so Message never
            // depends on it.
            this.constructMessage();
        }
        private void constructMessage()
        {
            if (this.IsSuccess)
            {
                // Later checks override earlier ones, so index 2 wins over index 1, which wins
                // over the default 0. IsCommentsRemoved implies IsSourceChanged.
                String stateString = RS.CheckStateString[0];          // default string
                // if source is changed
                if (this.IsSourceChanged)
                    stateString = RS.CheckStateString[1];
                // if comments are removed
                if (this.IsCommentsRemoved)
                    stateString = RS.CheckStateString[2];
                // assigning message
                this.Message = RS.GetErrorString(0).FormatString(stateString, this.PreviewString);
            }
            else
            {
                int errChar = this.ErrorIndex;
                // The line number is one-based.
                int errLine = this.SourceString.PosCount('\n', errChar) + 1;
                // The column is the distance from the previous '\n', so it is one-based. With no
                // earlier break, LastIndexOf returns -1: index 4 in "ab(c)" gives 5, and index 4
                // in "ab\ncd" gives 2.
                int errWord = errChar - SourceString.LastIndexOf('\n', errChar);

                // CloseScopeChar maps to UnexpectedCloseScopeChar and NonExpressiveChar to
                // NonExpressiveScopeChar. Every other char type, including Quote, Scope and None
                // as CodeChecker sets them, maps to IncorrectSourceString.
                var errorType =
                    (this.ExpectedChar.CharType == CodeCheckerCharType.CloseScopeChar) ?
                    CodeCheckerExceptionType.UnexpectedCloseScopeChar :
                    (this.ExpectedChar.CharType == CodeCheckerCharType.NonExpressiveChar) ?
                    CodeCheckerExceptionType.NonExpressiveScopeChar :
                    CodeCheckerExceptionType.IncorrectSourceString;
                // The order is expected char, found char, index, line, column.
                var args = new object[] { this.ExpectedChar, this.ErrorChar, errChar, errLine, errWord };
                this.Message = RS.GetErrorString((int)errorType).FormatString(args);
            }
        }

        private void getRegionsAddToResults(List<CodeRegionSearchResult> results, CodeRegion[] items, CodeRegionType regionType)
        {
            var itemsList = items.ToList();
            itemsList.ForEach((item) => results.Add(new CodeRegionSearchResult(item, regionType)));
        }

        // public properties
        public string PreviewString { get; private set; }
        public string Message { get; private set; }
        public string SourceString { get; private set; }
        public string InitialString { get; private set; }
        public string InitialStringWithoutComments { get; private set; }
        public int ErrorIndex { get; private set; }
        public char? ErrorChar { get; private set; }
        public CodeCheckerExpectedChar ExpectedChar { get; private set; }
        public CodeCheckerOptions Options { get; private set; }
        public CodeCheckerRegions Regions { get; private set; }

        // calculated properties
        public bool IsSuccess { get { return this.ExpectedChar == null || !this.ExpectedChar.HasValue; } }
        /// <summary>
        /// Uses an ordinal compare. A null InitialString, the default in the second constructor,
        /// counts as changed whenever SourceString is not null.
        /// </summary>
        public bool IsSourceChanged
        {
            get
            {
                // if sourceString != default(string), that means a process was done
                return (this.SourceString != default(string) &&
                     !String.Equals(this.InitialString, this.SourceString, StringComparison.Ordinal));
            }
        }
        public bool IsCommentsRemoved
        {
            get
            {
                // True only with RemoveCommentsMode on and a SourceString that differs from both
                // the initial string and InitialStringWithoutComments.
                return (this.IsSourceChanged && this.Options.RemoveCommentsMode &&
                    !String.Equals(this.InitialStringWithoutComments, this.SourceString, StringComparison.Ordinal));
            }
        }

        // constructors
        public CodeCheckerResults(CodeCheckerOptions options, string sourceString, string initialString, string initialStringWithoutComments,
            int errorIndex, CodeCheckerExpectedChar expectedChar = null, CodeCheckerRegions regions = null)
        {
            this.construct(options, sourceString, initialString, initialStringWithoutComments, errorIndex, expectedChar);
            // Regions stays null when the caller passes none.
            this.Regions = regions;
        }
        public CodeCheckerResults(CodeCheckerOptions options, string sourceString,
            string initialString = default(string), string initialStringWithoutComments = default(string),
            CodeCheckerRegions regions = null)
        {
            // ErrorIndex is 0 and ExpectedChar is null here, so this overload always yields a
            // success result.
            this.construct(options, sourceString, initialString, initialStringWithoutComments, default(int), null);
            this.Regions = regions;
        }

        // methods
        public string GetSubstring(CodeRegion region)
        {
            // The region's indexes must lie within SourceString, or Substring throws
            // ArgumentOutOfRangeException.
            return region.GetSubstring(this.SourceString);
        }
        public CodeVarFinderResults FindVars(string varPrefix = CodeVarRegex.DefaultVarPrefix)
        {
            // Searches SourceString, the processed text, not InitialString.
            return CodeVarFinder.FindVars(this.SourceString, varPrefix);
        }

        public override string ToString()
        {
            return this.Message;
        }
    }
}
