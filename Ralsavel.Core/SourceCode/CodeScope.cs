/*
 * Represents a bracket pair, such as { and }, as two validated characters plus a scope type, and
 * matches single characters against either side. It can be built from two characters, from one
 * character used for both sides, or from a text form like "{...}". All paths end in construct,
 * which rejects control and whitespace characters and derives the display Name. Equality and
 * hashing use only the two characters, so ScopeType does not affect them.
 */
namespace Ralsavel.Core.SourceCode
{
    using System;
    using System.Text.RegularExpressions;

    public sealed class CodeScope
    {
        #region .ctor

        /// <summary>
        /// Name is built from the characters only, so "{ ... }" and "{...}" both give "{...}".
        /// </summary>
        private void construct(char leftScope, char rightScope, CodeScopeType scopeType)
        {
            CodeScope.checkScopeSymbol(leftScope);
            CodeScope.checkScopeSymbol(rightScope);

            this.LeftScope = leftScope;
            this.RightScope = rightScope;
            this.ScopeType = scopeType;

            this.Name = string.Format("{0}...{1}", this.LeftScope, this.RightScope);
        }

        /// <summary>
        /// A tab, newline or space fails here and raises ArgumentException; any visible character,
        /// including letters and digits, is accepted.
        /// </summary>
        private static void checkScopeSymbol(char symbol)
        {
            if (char.IsControl(symbol) ||
                char.IsWhiteSpace(symbol))
            {
                throw new ArgumentException(
                    string.Format("Символ не может использоваться в качестве скобки: \"{0}\".", symbol));
            }
        }

        private static void throwInvalidScopeString(string scopeString)
        {
            throw new ArgumentException(
                string.Format("Невозможно определить символы скобок из строки \"{0}\".", scopeString),
                "scopeString");
        }

        #endregion

        public char LeftScope { get; private set; }
        public char RightScope { get; private set; }
        public string Name { get; private set; }
        public CodeScopeType ScopeType { get; private set; }

        #region .ctor

        /// <param name="leftScope">Должен быть видимым и должен отличаться от '<see langword="null"/>'.</param>
        /// <param name="rightScope">Должен быть видимым и должен отличаться от '<see langword="null"/>'.</param>
        public CodeScope(char leftScope, char rightScope, CodeScopeType scopeType = CodeScopeType.Normal)
        {
            this.construct(leftScope, rightScope, scopeType);
        }

        /// <param name="singleScope">Должен быть видимым и должен отличаться от '<see langword="null"/>'.</param>
        public CodeScope(char singleScope, CodeScopeType scopeType = CodeScopeType.Normal)
            :
            this(singleScope, singleScope, scopeType)
        {
        }

        /// <summary>
        /// Например, Scope("{...}") или Scope("{ ... }").
        /// </summary>
        public CodeScope(string scopeString, CodeScopeType scopeType = CodeScopeType.Normal)
        {
            // The two brackets are single characters other than dots and whitespace, joined by two
            // or more dots, optionally with whitespace around the dots. They must stand at the
            // edges or be surrounded by whitespace, so "{...}" and "{ ... }" both parse.
            var scopePattern = @"(^|\s)(?<leftScope>[^\.\s])\s*\.{2,}\s*(?<rightScope>[^\.\s])($|\s)";
            // ExplicitCapture makes only the named groups capture.
            var scopeRegex = new Regex(scopePattern,
                                       RegexOptions.ExplicitCapture |
                                       RegexOptions.Compiled);

            // Only the first match is used. In "a ( ... ) b" the whitespace boundaries let "( ...
            // )" match, and '(' and ')' are taken. A null string makes Regex.Match throw
            // ArgumentNullException.
            var match = scopeRegex.Match(scopeString);
            if (!match.Success)
            {
                CodeScope.throwInvalidScopeString(scopeString);
            }

            var leftScopeGroup = match.Groups["leftScope"];
            var rightScopeGroup = match.Groups["rightScope"];

            if (!leftScopeGroup.Success ||
                !rightScopeGroup.Success ||
                leftScopeGroup.Length > 1 ||
                rightScopeGroup.Length > 1)
            {
                CodeScope.throwInvalidScopeString(scopeString);
            }

            // Each group holds exactly one character here, so index 0 is the bracket itself.
            var leftScope = leftScopeGroup.Value[0];
            var rightScope = rightScopeGroup.Value[0];
            this.construct(leftScope, rightScope, scopeType);
        }

        #endregion

        /// <summary>
        /// LeftScope and RightScope compare one side only. BothScopes, and any other value, accept
        /// a match on either side, so for a pair built from a single '"' all three modes agree.
        /// </summary>
        public bool EqualsWithSymbol(char symbol, CodeScopeCompareType compareType = CodeScopeCompareType.BothScopes)
        {
            switch (compareType)
            {
                case CodeScopeCompareType.LeftScope:
                    return this.LeftScope == symbol;

                case CodeScopeCompareType.RightScope:
                    return this.RightScope == symbol;

                default:
                    return
                        this.LeftScope == symbol ||
                        this.RightScope == symbol;
            }
        }

        #region Overrides

        public override string ToString()
        {
            return this.Name;
        }

        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(obj, null))
            {
                return false;
            }

            if (object.ReferenceEquals(obj, this))
            {
                return true;
            }

            var scope = obj as CodeScope;
            if (scope == null)
            {
                return false;
            }

            return
                this.LeftScope == scope.LeftScope &&
                this.RightScope == scope.RightScope;
        }

        /// <summary>
        /// XOR of both characters keeps the hash consistent with Equals. Reversed pairs such as '('
        /// ')' and ')' '(' share a hash but are unequal.
        /// </summary>
        public override int GetHashCode()
        {
            return this.LeftScope.GetHashCode() ^ this.RightScope.GetHashCode();
        }

        #endregion
    }
}
