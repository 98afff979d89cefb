using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;

using Ralsavel.ObjectModel;

namespace Ralsavel.Core.SourceCode
{
    /// <summary>
    /// Walks a source string one token at a time, keeping a stack of open scopes and the current
    /// quote, and throws CodeCheckerException on the first imbalance it finds.
    /// </summary>
    public class CodeChecker : ICodeContainer
    {
        // private fields
        private Stack<CodeScope> scopeStack;
        private CodeCheckerRegions regions;

        // routines
        private int getFixedEnding(int index, CodeRegionFixType fixType, string sourceString, int startPosition, int length)
        {
            // A region fix only moves the end when the mode is Ending and some recorded region
            // covers the absolute position startPosition + index.
            var fixMode = this.Options.Regions.GetFixMode(fixType);
            var region = this.Regions.GetRegion(startPosition + index);
            // The result is relative to startPosition, so a region ending at 40 with startPosition
            // 30 gives 10.
            if (fixMode == CodeCheckerRegionFixMode.Ending && region.IsFound)
                return region.Region.RegionEnd - startPosition;
            else
                return length;
        }

        private int getFixedBeginning(int index, CodeRegionFixType fixType, string sourceString, int startPosition, int length)
        {
            var fixMode = this.Options.Regions.GetFixMode(fixType);
            var region = this.Regions.GetRegion(startPosition + index);
            // The added 1 keeps the opening char, so a region starting at 30 with startPosition 30
            // gives 1.
            if (fixMode == CodeCheckerRegionFixMode.Beginning && region.IsFound)
                return region.Region.RegionStart - startPosition + 1;
            else
                return length;
        }

        /// <summary>
        /// Returns how many chars from startPosition make up one token. newString is the token
        /// without a leading comment marker, and newInitialString is the same span as it appears in
        /// the source.
        /// </summary>
        private int check(string sourceString, int startPosition, int length, out string newString, out string newInitialString)
        {
            // exception comments
            var exceptionComment = this.SingleLineComments.FindComment(sourceString, startPosition);
            // A single-line comment runs to the end of the input unless a region fix cuts it
            // short.
            if (exceptionComment != null)
            {
                int end = this.getFixedEnding(exceptionComment.Length, CodeRegionFixType.SingleLineComment, sourceString, startPosition, length);
                newString = sourceString.Substring(startPosition + exceptionComment.Length, end - exceptionComment.Length);
                newInitialString = sourceString.Substring(startPosition, end);
                // A trailing "\n" and then "\r" are dropped from the count, so "\r\n" costs 2 and
                // the line break is left for the next token.
                var newLength = newString.Length;
                if (newString.EndsWith("\n"))
                    newLength--;
                if (newString.EndsWith("\r"))
                    newLength--;
                return newLength + exceptionComment.Length;
            }
            // multi-line exception comments
            var exceptionMultiLineComment = this.MultiLineComments.FindComment(sourceString, startPosition, compareType: CodeScopeCompareType.LeftScope);
            if (exceptionMultiLineComment != null)
            {
                // The search for the closing marker starts at startPosition, so that marker has to
                // occur somewhere after the opener.
                int end = sourceString.IndexOf(exceptionMultiLineComment.RightScope, startPosition);
                end += exceptionMultiLineComment.RightScope.Length;
                end = this.getFixedEnding(end, CodeRegionFixType.MultiLineComment, sourceString, startPosition, length);
                newString = sourceString.Substring(startPosition, end - startPosition);
                newInitialString = sourceString.Substring(startPosition, end);
                // returning length
                return end;
            }
            // new scope
            var newScope = this.Scopes.FindScope(sourceString[startPosition]);
            // Scope chars inside a quote do not push or pop.
            if (newScope != null && this.QuoteItem == null)
            {
                CodeScope parentScope;
                // A symbol that matches the left char of the top scope closes it. This is what
                // lets scopes whose left and right chars are the same close themselves.
                if (this.ScopeStack.TryPeek(out parentScope) && parentScope.EqualsWithSymbol(newScope.LeftScope, CodeScopeCompareType.LeftScope))
                {
                    this.ScopeStack.Pop();
                }
                else
                {
                    this.ScopeStack.Push(newScope);
                }
                int end = this.getFixedBeginning(1, CodeRegionFixType.Scope, sourceString, startPosition, length);
                    // we offset 1 because we don't want to include the first char of the scope (eg, an open brace "{")
                newString = sourceString.Substring(startPosition, end);
                newInitialString = newString;
                // returning length
                return end;
            }
            // new quote
            var newQuote = this.Quotes.FindScope(sourceString[startPosition]);
            // A quote opens here only when the multi-line symbol is absent or comes after the next
            // newline. Both IndexOf calls give -1 when nothing is found, and the comparison
            // depends on that.
            char? multiLineSymbol = this.Quotes.MultiLineSymbol;
            // if the quotes are in a same line (that is, there's no multi-line symbol before them,
            // or the multi-line symbol was escaped - that means, is after them)
            if (this.QuoteItem == null && newQuote != null && (multiLineSymbol == null ||
                sourceString.IndexOf(multiLineSymbol.Value, startPosition) > sourceString.IndexOf('\n', startPosition)))
            {
                // register current quote in case we need to get out of this quote
                this.QuoteItem = newQuote;
                int end = this.getFixedBeginning(1, CodeRegionFixType.Quote, sourceString, startPosition, length);
                    // we offset 1 because we don't want to include the first char of the quote (eg, a single-quote "'" or a double-quote "\"" char)
                newString = sourceString.Substring(startPosition, end);
                newInitialString = newString;
                // returning length
                return end;
            }
            // normal statement
            if ((this.ScopeStack.Count == 0 || this.QuoteItem != null))
            {
                // This recursion moves one char at a time. Its depth grows with the length of
                // plain text before the next comment, scope or quote.
                int end = this.check(sourceString, startPosition + 1, length - 1, out newString, out newInitialString);
                // if the normal statement has no comments
                if (end == default(int))
                {
                    // returning length
                    return length;
                }
                // else, if the normal statement has comments
                else
                {
                    end = this.getFixedEnding(end, CodeRegionFixType.Normal, sourceString, startPosition, length);
                    // we have to align the initial string with the new one
                    newString = sourceString.Substring(startPosition, end);
                    newInitialString = newString;
                    // returning length
                    return end;
                }
            }
            // checking

            // if there are scopes in stack and no comments found
            if (this.ScopeStack.Count != 0)
            {
                char c = sourceString[startPosition];
                // In absorb-lines mode parentheses do not count as terminal symbols.
                if (CodeUtility.IsTerminalSymbol(c, allowParentheses: !this.Options.AbsorbLinesMode))
                {
                    // if is a mathematical operation, non expression or is an end-of-line character until we allow absorb lines
                    if (CodeUtility.IsMathOperator(c) || c == CodeRegexConstants.NonExpressionChar ||
                        (CodeUtility.IsEndOfLine(c) && !this.Options.AbsorbLinesMode))
                    {
                        String description;
                        // get the last parentheses (local scope chars), square scope chars, and generic scope chars
                        char? expectedChar;
                        this.ScopeStack.Peek().GetExpectedScope(out description, out expectedChar);
                        var results = new CodeCheckerResults(this.Options, sourceString, sourceString.Substring(0, startPosition),
                            sourceString.Substring(0, startPosition), startPosition, new CodeCheckerExpectedChar(expectedChar.GetValueOrDefault(), CodeCheckerCharType.NonExpressiveChar),
                            this.Regions);
                        throw new CodeCheckerException("Expected {0} before this symbol or exit from multiple scopes".FormatString(description), results);
                    }
                    // get out of when stack is empty & quote is not selected, in this way we avoid that symbols like '{' are counted
                    if (this.ScopeStack.Count == 1 && this.QuoteItem == null)
                    {
                        String description;
                        char? expectedChar;
                        this.ScopeStack.Peek().GetExpectedScope(out description, out expectedChar);
                        var results = new CodeCheckerResults(this.Options, sourceString, sourceString.Substring(0, startPosition),
                            sourceString.Substring(0, startPosition), startPosition, new CodeCheckerExpectedChar(expectedChar.GetValueOrDefault(), CodeCheckerCharType.NonExpressiveChar),
                            this.Regions);
                        throw new CodeCheckerException("Expected {0} before this symbol".FormatString(description), results);
                    }
                }
                // if is symbol '\0', the code is erroneus because there are scopes without closing
                if (sourceString[startPosition] == '\0')
                {
                    String description;
                    // get the last parentheses (local scope chars), square scope chars, and generic scope chars
                    char? expectedChar;
                    // When a quote is open, the expected closer is looked up as the end of all
                    // scopes.
                    this.ScopeStack.Peek().GetExpectedScope(out description, out expectedChar, endOfScopes: (this.QuoteItem != default(CodeScope)));
                    var results = new CodeCheckerResults(this.Options, sourceString, sourceString.Substring(0, startPosition),
                        sourceString.Substring(0, startPosition), startPosition, new CodeCheckerExpectedChar(expectedChar.GetValueOrDefault(), CodeCheckerCharType.NonExpressiveChar),
                        this.Regions);
                    throw new CodeCheckerException("Expected {0} before this symbol".FormatString(description), results);
                }
            }
            // know that no scope is in the stack
            else
            {
                char c = sourceString[startPosition];
                // A closing char with nothing open on the stack is always an error.
                if (CodeUtility.IsCloseScopeChar(c))
                {
                    var results = new CodeCheckerResults(this.Options, sourceString, sourceString.Substring(0, startPosition),
                        sourceString.Substring(0, startPosition), startPosition, new CodeCheckerExpectedChar(c, CodeCheckerCharType.CloseScopeChar),
                        this.Regions);
                    throw new CodeCheckerException("The scope char wasn't expected", results);
                }
            }
            // if there are quotes in check, and a scope close in the current position, then quote is rollbacked
            var quoteItem = this.QuoteItem;
            // Closing a quote pops every scope pushed since that quote opened, down to and
            // including the quote itself.
            if (quoteItem != null && this.Quotes.FindScope(sourceString[startPosition], CodeScopeCompareType.RightScope) != null
                && this.ScopeStack.Contains(quoteItem))
            {
                CodeScope scope;
                do scope = this.ScopeStack.Pop();
                while (!scope.EqualsWithSymbol(quoteItem.LeftScope, CodeScopeCompareType.LeftScope));
            }
            // by default
            newString = sourceString[startPosition].ToString();
            newInitialString = newString;
            // By default a token is one char that is copied through as it stands.
            return 1;
        }

        // properties
        protected Stack<CodeScope> ScopeStack
        {
            get { return this.scopeStack; }
        }
        protected CodeCheckerRegions Regions
        {
            get { return this.regions; }
        }

        protected CodeScope QuoteItem { get; set; }
        /// <summary>
        /// Returns a copy of the stack that holds only the scopes of the given type, in stack order
        /// from top to bottom.
        /// </summary>
        protected static List<CodeScope> GetScopeByType(IEnumerable<CodeScope> stack, CodeScopeType scopeType)
        {
            var returnValue = new List<CodeScope>(stack);
            foreach (var item in stack)
            {
                if (item.ScopeType != scopeType)
                    returnValue.Remove(item);
            }
            return returnValue;
        }

        // public properties
        public string SourceString { get; private set; }
        public CodeCheckerOptions Options { get; private set; }
        public CodeCommentCollection SingleLineComments { get; private set; }
        public CodeMultiLineCommentCollection MultiLineComments { get; private set; }
        public CodeScopeSubstring CheckArea { get; private set; }
        public CodeScopeCollection Scopes { get; private set; }
        public CodeQuoteCollection Quotes { get; private set; }
        public CodeCheckerResults Results { get; private set; }

        // constructors
        public CodeChecker(string sourceString, IEnumerable<CodeScope> scopes = null, IEnumerable<CodeScope> quotes = null)
        {
            this.SourceString = sourceString;
            // preparing
            this.Options = new CodeCheckerOptions();
            this.SingleLineComments = new CodeCommentCollection();
            this.MultiLineComments = new CodeMultiLineCommentCollection();
            this.scopeStack = new Stack<CodeScope>();
            this.CheckArea = new CodeScopeSubstring(sourceString);
            this.Quotes = new CodeQuoteCollection();
            if (quotes != null)
                this.Quotes.AddRange(quotes);
            this.Scopes = new CodeScopeCollection();
            if (scopes != null)
                this.Scopes.AddRange(scopes);
            this.regions = new CodeCheckerRegions();
        }

        // methods
        public CodeCheckerResults Check()
        {
            string newString;
            string newInitialString;
            string sourceString = this.CheckArea.SourceString;
            // checking with index
            int index = this.CheckArea.StartIndex;
            string initialString = sourceString;
            // The loop stops at the end of the string or once the check area covers the whole
            // source.
            while (index < sourceString.Length && !this.CheckArea.IsFullCover)
            {
                int length = this.check(sourceString, index, sourceString.Length - index, out newString, out newInitialString);
                // removing comments, if there is a mode with remove comments activated
                if (this.Options.RemoveCommentsMode || this.Options.AbsorbLinesMode)
                {
                    bool changed = false;
                    if (this.Options.RemoveCommentsMode)
                    {
                        // In remove mode every token is removed, whether or not it is a comment.
                        sourceString = sourceString.Remove(index, length);
                        changed = true;
                    }
                    // In absorb-lines mode, line breaks after a math operator are joined into one
                    // line, but only when non-line-break text follows them.
                    if (this.Options.AbsorbLinesMode && this.ScopeStack.Count > 0 && CodeUtility.IsMathOperator(sourceString[index]))
                    {
                        int index2 = index;
                        do index2++;
                        while (index2 < sourceString.Length && CodeUtility.IsEndOfLine(sourceString[index2]));
                        if (index2 < sourceString.Length)
                        {
                            sourceString = sourceString.Remove(index, index2 - index);
                            changed = true;
                        }
                    }
                    // updating length
                    if (changed)
                    {
                        // CheckArea.Length is kept in step with the shorter string, so IsFullCover
                        // can become true.
                        this.CheckArea.Length = sourceString.Length - this.CheckArea.StartIndex;
                        length = 0;
                    }
                }
                else
                    index += length;
                this.CheckArea.StartIndex = index;
            }
            // checking scopes
            if (this.ScopeStack.Count > 0)
            {
                var lastScope = this.ScopeStack.Peek();
                // A lone escape symbol left open with full cover is reported as an incorrect
                // escape. Anything else left open is reported as remaining scopes.
                var exceptionType =
                    (lastScope.EqualsWithSymbol((char?)this.Quotes.EscapeSymbol ?? default(char), CodeScopeCompareType.LeftScope) && this.CheckArea.IsFullCover) ?
                    CodeCheckerExceptionType.IncorrectEscapeSymbol :
                    CodeCheckerExceptionType.ScopeRemaining;
                var quotes = CodeChecker.GetScopeByType(this.ScopeStack, CodeScopeType.Quote);
                var scopes = CodeChecker.GetScopeByType(this.ScopeStack, CodeScopeType.Normal);
                // The format args give singular and plural forms, for example 1 scope, 2 scopes, 1
                // quote and 3 quotes.
                var scopeArgs = new object[] { scopes.Count, scopes.Count == 1 ? String.Empty : "es", quotes.Count, quotes.Count == 1 ? String.Empty : "s" };
                var results = new CodeCheckerResults(this.Options, null, initialString, null, sourceString.Length, null);
                throw new CodeCheckerException(RS.GetErrorString((int)exceptionType).FormatString((exceptionType == CodeCheckerExceptionType.ScopeRemaining) ? scopeArgs : null), results);
            }
            // setting results
            var commentRemovedCode = this.Options.RemoveCommentsMode ? sourceString : initialString;
            this.Results = new CodeCheckerResults(this.Options, sourceString, initialString, commentRemovedCode, regions: this.regions);
            // returning results
            return this.Results;
        }

        #region creation methods
        private static CodeChecker createCSharpCheckerBase(string sourceString, CodeCheckerOptions options)
        {
            // Shared setup for both C# factories: C# quotes with '\\' as the escape symbol and '@'
            // as the verbatim multi-line symbol.
            var returnValue = new CodeChecker(sourceString, CodeConstants.CommonCodeScopes, CodeConstants.CSharpOnlyCodeQuotes);
            // Passing null options gives fresh defaults. Otherwise the caller's options object is
            // used as it is, and later changes to it show through.
            if (options == null)
                returnValue.Options = new CodeCheckerOptions();
            else
                returnValue.Options = options;
            var comments = returnValue.SingleLineComments;
            var mComments = returnValue.MultiLineComments;
            comments.AddRange(CodeConstants.ReferenceComments);
            comments.Add(CodeConstants.AllPurposeEmptyCommentWithCommaAndPlus);
            mComments.AddRange(CodeConstants.CsharpOnlyMultiLineComments);
            returnValue.Quotes.EscapeSymbol = '\\';
            returnValue.Quotes.MultiLineSymbol = '@';
            return returnValue;
        }
        public static CodeChecker CreateCSharpChecker(string sourceString, CodeCheckerOptions options = null)
        {
            var returnValue = CodeChecker.createCSharpCheckerBase(sourceString, options);
            // The checker ends every region type at its recorded end.
            returnValue.Options.Regions.Setup(CodeCheckerRegionFixMode.Ending, CodeCheckerRegionFixMode.Ending,
                CodeCheckerRegionFixMode.Ending, CodeCheckerRegionFixMode.Ending);
            return returnValue;
        }
        public static CodeChecker CreateCSharpCommentRemover(string sourceString, CodeCheckerOptions options = null)
        {
            var returnValue = CodeChecker.createCSharpCheckerBase(sourceString, options);
            // The options object is changed in place, so a caller who passes options will see
            // RemoveCommentsMode turned on.
            returnValue.Options.RemoveCommentsMode = true;
            return returnValue;
        }
        #endregion
    }
}
