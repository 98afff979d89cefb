/*
 * Checks that brackets and quotes in a source string are balanced and can produce a rewritten copy
 * of it. A checker is configured with scope pairs, quote chars, comment markers and options, for
 * example through CreateCSharpChecker. Each Check call then resets the scope stack, the current
 * quote and the regions, and makes one left-to-right pass. Outside quotes, the pass tries
 * single-line comment, block comment, quote, open scope and close scope in that order, so
 * delimiters inside comments are skipped. Every pass stores its outcome in Results and returns it;
 * a failing pass returns at the first error, with no regions attached.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Ralsavel.ObjectModel;

namespace Ralsavel.Core.SourceCode
{
    /// <summary>
    /// Walks a source string one char at a time, keeping a stack of open scopes and the current
    /// quote, and stops at the first imbalance it finds; the results give its position and the
    /// char that was expected there.
    /// </summary>
    public class CodeChecker : ICodeContainer
    {
        // private fields
        private Stack<KeyValuePair<CodeScope, int>> scopeStack;
        /// <summary>
        /// Replaced rather than cleared at the start of each Check, because successful results keep
        /// a reference to it.
        /// </summary>
        private CodeCheckerRegions regions;

        // routines
        private CodeCheckerResults getErrorResults(string sourceString, string initialString, int errorIndex, char expectedChar, CodeCheckerCharType charType)
        {
            // A failed check reports the source as it was given; nothing is removed from it.
            return new CodeCheckerResults(this.Options, sourceString, initialString, initialString, errorIndex,
                new CodeCheckerExpectedChar(expectedChar, charType));
        }

        private static bool isEndOfLine(char c)
        {
            return c == '\n' || c == '\r';
        }

        /// <summary>
        /// Returns the index just after the end of the single-line comment that starts at index
        /// (the line break itself is left to the code).
        /// </summary>
        private static int getSingleLineCommentEnd(string sourceString, int index)
        {
            // A comment that runs to the end of the source stops at Length.
            while (index < sourceString.Length && !isEndOfLine(sourceString[index]))
                index++;
            return index;
        }

        // properties
        protected Stack<KeyValuePair<CodeScope, int>> ScopeStack
        {
            get { return this.scopeStack; }
        }
        protected CodeCheckerRegions Regions
        {
            get { return this.regions; }
        }

        /// <summary>
        /// Non-null while the pass is inside a quote; its RightScope is the char that closes that
        /// quote.
        /// </summary>
        protected CodeScope QuoteItem { get; set; }

        // public properties
        public string SourceString { get; private set; }
        public CodeCheckerOptions Options { get; private set; }
        public CodeCommentCollection SingleLineComments { get; private set; }
        public CodeMultiLineCommentCollection MultiLineComments { get; private set; }
        public CodeScopeCollection Scopes { get; private set; }
        public CodeQuoteCollection Quotes { get; private set; }
        public CodeCheckerResults Results { get; private set; }

        // constructors
        public CodeChecker(string sourceString, IEnumerable<CodeScope> scopes = null, IEnumerable<CodeScope> quotes = null)
        {
            // The string is stored as given, and every Check call reads it.
            this.SourceString = sourceString;
            // preparing
            this.Options = new CodeCheckerOptions();
            this.SingleLineComments = new CodeCommentCollection();
            this.MultiLineComments = new CodeMultiLineCommentCollection();
            this.scopeStack = new Stack<KeyValuePair<CodeScope, int>>();
            this.Quotes = new CodeQuoteCollection();
            // Quotes and scopes go into keyed collections, so two entries with the same chars
            // throw ArgumentException here.
            if (quotes != null)
                this.Quotes.AddRange(quotes);
            this.Scopes = new CodeScopeCollection();
            if (scopes != null)
                this.Scopes.AddRange(scopes);
            this.regions = new CodeCheckerRegions();
        }

        // methods
        /// <summary>
        /// Checks that every scope and quote in the source is closed in the right order. With
        /// RemoveCommentsMode the comments are removed from the resulting string; with a
        /// QuoteSubstituteChar the text inside quotes is replaced by that char; with
        /// AbsorbLinesMode line breaks inside open scopes are dropped.
        /// </summary>
        public CodeCheckerResults Check()
        {
            string sourceString = this.SourceString;
            var builder = new StringBuilder(sourceString.Length);
            // Reset here, so Check can run again on the same instance and every call starts from a
            // clean state.
            this.scopeStack.Clear();
            this.regions = new CodeCheckerRegions();
            this.QuoteItem = null;
            int quoteStart = 0;
            bool verbatimQuote = false;
            // The CodeSpecialSymbol values convert to char?, which is null when they hold no
            // value.
            char? escapeSymbol = this.Quotes.EscapeSymbol;
            char? multiLineSymbol = this.Quotes.MultiLineSymbol;

            int index = 0;
            while (index < sourceString.Length)
            {
                char c = sourceString[index];

                // inside a quote only the escape symbol and the closing quote count
                if (this.QuoteItem != null)
                {
                    // The escape and the char after it are copied as a pair and skipped, so an
                    // escaped closing quote does not end the quote. An escape that is the last
                    // char falls through and is copied alone.
                    if (!verbatimQuote && escapeSymbol != null && c == escapeSymbol.Value && index + 1 < sourceString.Length)
                    {
                        // With QuoteSubstituteChar set, both chars become that char, so the length
                        // of the text is kept.
                        builder.Append(this.Options.QuoteSubstituteChar ?? c);
                        builder.Append(this.Options.QuoteSubstituteChar ?? sourceString[index + 1]);
                        index += 2;
                        continue;
                    }
                    // For a symmetric quote such as '"', the closing char is the same as the
                    // opening one.
                    if (c == this.QuoteItem.RightScope)
                    {
                        // a doubled quote inside a verbatim string stands for the quote char itself
                        if (verbatimQuote && index + 1 < sourceString.Length && sourceString[index + 1] == c)
                        {
                            builder.Append(this.Options.QuoteSubstituteChar ?? c);
                            builder.Append(this.Options.QuoteSubstituteChar ?? c);
                            index += 2;
                            continue;
                        }
                        // The quote region runs from the opening char to the closing char, both
                        // included. Both quote chars are appended unsubstituted, so only the text
                        // between them is replaced.
                        this.regions.Quotes.Add(new CodeScopeRegion(this.QuoteItem, quoteStart, index));
                        this.QuoteItem = null;
                        builder.Append(c);
                        index++;
                        continue;
                    }
                    // a quote that is not verbatim ends at the end of its line
                    if (!verbatimQuote && isEndOfLine(c))
                    {
                        // The error index points at the line break, and the expected char is the
                        // closing quote.
                        return this.Results = this.getErrorResults(sourceString, sourceString, index, this.QuoteItem.RightScope, CodeCheckerCharType.Quote);
                    }
                    builder.Append(this.Options.QuoteSubstituteChar ?? c);
                    index++;
                    continue;
                }

                // single-line comment
                var comment = this.SingleLineComments.FindComment(sourceString, index);
                // Comments are matched before quotes and scopes, so brackets and quote chars
                // inside a comment are never counted.
                if (comment != null)
                {
                    int end = getSingleLineCommentEnd(sourceString, index);
                    // The region ends at the comment's last char, included. Example: in "x //
                    // ab\ny" the comment starts at 2, the break is at 7, and the region is 2 to 6.
                    this.regions.SingleLineComments.Add(new CodeCommentRegion<CodeComment>(comment, index, end - 1));
                    // In RemoveCommentsMode the comment text is dropped, but the line break after
                    // it is kept, since the next round handles it as a normal char.
                    if (!this.Options.RemoveCommentsMode)
                        builder.Append(sourceString, index, end - index);
                    index = end;
                    continue;
                }

                // multi-line comment
                var multiLineComment = this.MultiLineComments.FindComment(sourceString, index, compareType: CodeScopeCompareType.LeftScope);
                if (multiLineComment != null)
                {
                    int closing = sourceString.IndexOf(multiLineComment.RightScope, index + multiLineComment.LeftScope.Length, StringComparison.Ordinal);
                    if (closing < 0)
                    {
                        var rightScope = multiLineComment.RightScope;
                        // An unclosed block comment is reported at Length, with the closer's last
                        // char as the expected char and type None.
                        return this.Results = this.getErrorResults(sourceString, sourceString, sourceString.Length, rightScope[rightScope.Length - 1], CodeCheckerCharType.None);
                    }
                    int end = closing + multiLineComment.RightScope.Length;
                    // The region includes the closer's last char. In RemoveCommentsMode the whole
                    // comment is dropped, including any line breaks inside it.
                    this.regions.MultiLineComments.Add(new CodeCommentRegion<CodeMultiLineComment>(multiLineComment, index, end - 1));
                    if (!this.Options.RemoveCommentsMode)
                        builder.Append(sourceString, index, end - index);
                    index = end;
                    continue;
                }

                // new quote
                var newQuote = this.Quotes.FindScope(c, CodeScopeCompareType.LeftScope);
                if (newQuote != null)
                {
                    this.QuoteItem = newQuote;
                    quoteStart = index;
                    // A quote is verbatim when the char just before it is MultiLineSymbol, '@' for
                    // C#. That char was already copied as a normal char. Verbatim quotes may span
                    // lines and ignore the escape symbol.
                    verbatimQuote = multiLineSymbol != null && index > 0 && sourceString[index - 1] == multiLineSymbol.Value;
                    builder.Append(c);
                    index++;
                    continue;
                }

                // new scope
                var openScope = this.Scopes.FindScope(c, CodeScopeCompareType.LeftScope);
                if (openScope != null)
                {
                    // The opening index is stacked with the scope so that the region can be
                    // recorded when the scope closes.
                    this.scopeStack.Push(new KeyValuePair<CodeScope, int>(openScope, index));
                    builder.Append(c);
                    index++;
                    continue;
                }

                // closing scope: it must close the scope opened last
                var closeScope = this.Scopes.FindScope(c, CodeScopeCompareType.RightScope);
                // A char that is both an opener and a closer is always taken as an opener above,
                // so it never reaches this branch.
                if (closeScope != null)
                {
                    if (this.scopeStack.Count == 0)
                    {
                        // A closer with nothing open is reported at its own index, with no
                        // expected char and type None.
                        return this.Results = this.getErrorResults(sourceString, sourceString, index, default(char), CodeCheckerCharType.None);
                    }
                    var top = this.scopeStack.Peek();
                    // Only the innermost open scope may close. Example: "(]" fails at index 1,
                    // expecting ')'.
                    if (top.Key.RightScope != c)
                    {
                        return this.Results = this.getErrorResults(sourceString, sourceString, index, top.Key.RightScope, CodeCheckerCharType.Scope);
                    }
                    this.scopeStack.Pop();
                    // The scope region runs from the opener's index to this closer, both included.
                    // Regions are added as scopes close, so inner scopes are listed before outer
                    // ones.
                    this.regions.Scopes.Add(new CodeScopeRegion(top.Key, top.Value, index));
                    builder.Append(c);
                    index++;
                    continue;
                }

                // normal char
                if (!(this.Options.AbsorbLinesMode && this.scopeStack.Count > 0 && isEndOfLine(c)))
                    builder.Append(c);
                index++;
            }

            // an unclosed quote or scope is reported at the end of the string
            if (this.QuoteItem != null)
            {
                // An open quote is reported before any open scope, both at Length. An open scope
                // reports the innermost closer, so "{(" expects ')'.
                return this.Results = this.getErrorResults(sourceString, sourceString, sourceString.Length, this.QuoteItem.RightScope, CodeCheckerCharType.Quote);
            }
            if (this.scopeStack.Count > 0)
            {
                return this.Results = this.getErrorResults(sourceString, sourceString, sourceString.Length, this.scopeStack.Peek().Key.RightScope, CodeCheckerCharType.Scope);
            }

            // setting results
            var resultString = this.Options.NeedStringGeneration || this.Options.AbsorbLinesMode ? builder.ToString() : sourceString;
            // The builder text is used only when an option can change the string; otherwise the
            // input string itself is used. That string is passed as both the source and the
            // no-comment text, together with the checker's regions. Example: with AbsorbLinesMode,
            // "(a\nb)" becomes "(ab)", while a line break outside every scope stays.
            this.Results = new CodeCheckerResults(this.Options, resultString, sourceString, resultString, this.regions);
            // returning results
            return this.Results;
        }

        #region creation methods
        private static CodeChecker createCSharpCheckerBase(string sourceString, CodeCheckerOptions options)
        {
            // The C# setup uses three bracket pairs, plus the double and single quote chars as
            // symmetric quotes.
            var returnValue = new CodeChecker(sourceString,
                new[] { new CodeScope('(', ')'), new CodeScope('[', ']'), new CodeScope('{', '}') },
                new[] { new CodeScope('"', CodeScopeType.EndOfLineSensitive), new CodeScope('\'', CodeScopeType.EndOfLineSensitive) });
            // A given options object is stored, not copied, so later changes on either side affect
            // both.
            if (options == null)
                returnValue.Options = new CodeCheckerOptions();
            else
                returnValue.Options = options;
            var comments = returnValue.SingleLineComments;
            var mComments = returnValue.MultiLineComments;
            comments.Add("//");
            mComments.Add("/*", "*/");
            // Backslash escapes the next char inside a non-verbatim quote, and '@' before a quote
            // makes that quote verbatim.
            returnValue.Quotes.EscapeSymbol = '\\';
            returnValue.Quotes.MultiLineSymbol = '@';
            return returnValue;
        }
        public static CodeChecker CreateCSharpChecker(string sourceString, CodeCheckerOptions options = null)
        {
            return CodeChecker.createCSharpCheckerBase(sourceString, options);
        }
        public static CodeChecker CreateCSharpCommentRemover(string sourceString, CodeCheckerOptions options = null)
        {
            var returnValue = CodeChecker.createCSharpCheckerBase(sourceString, options);
            // When the caller passes options, this sets RemoveCommentsMode on the caller's own
            // object, and it throws if that object is read-only.
            returnValue.Options.RemoveCommentsMode = true;
            return returnValue;
        }
        #endregion
    }
}
