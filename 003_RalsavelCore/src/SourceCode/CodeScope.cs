/*
 * Describes a pair of delimiter chars, such as '(' and ')', or a single char used on both sides,
 * as for quotes. Every constructor validates both chars, then fills the pair, a Name made of the
 * two chars, and the scope type. EqualsWithSymbol tests a char against one or both sides. Name
 * serves as the key in CodeScopeCollection and as ToString; equality and hashing use only the two
 * chars.
 */
using System;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.SourceCode
{
    public sealed class CodeScope
    {
        // private methods
        private void construct(char leftScope, char rightScope, CodeScopeType scopeType)
        {
            this.LeftScope = leftScope;
            this.RightScope = rightScope;
            // Example: '(' and ')' give the name "()"; a single char gives that char twice.
            this.Name = leftScope.ToString() + rightScope;
            this.ScopeType = scopeType;
        }
        private static void checkScopeSymbol(char symbol)
        {
            // A char passes if it is either an open or a close scope char; which side it is used
            // on is not checked.
            if (!(CodeUtility.IsOpenScopeChar(symbol) || CodeUtility.IsCloseScopeChar(symbol)))
                throw new ArgumentException(RS.GetErrorString((int)CodeCheckerExceptionType.InvaldSymbol).FormatString(symbol), "symbol");
        }
        private static void throwInvalidScopeString(string scopeString)
        {
            throw new ArgumentException(RS.GetErrorString((int)CodeCheckerExceptionType.InvalidScopeString).FormatString(scopeString), "scopeString");
        }

        // public properties
        public char LeftScope { get; private set; }
        public char RightScope { get; private set; }
        public string Name { get; private set; }
        public CodeScopeType ScopeType { get; private set; }

        // constructors
        public CodeScope(char leftScope, char rightScope, CodeScopeType scopeType = CodeScopeType.Normal)
        {
            CodeScope.checkScopeSymbol(leftScope);
            CodeScope.checkScopeSymbol(rightScope);
            this.construct(leftScope, rightScope, scopeType);
        }
        public CodeScope(char singleScope, CodeScopeType scopeType = CodeScopeType.Normal) :
            this(singleScope, singleScope, scopeType)
        {
        }
        public CodeScope(string scopeString, CodeScopeType scopeType = CodeScopeType.Normal)
        {
            // A one-char string makes a symmetric scope and a two-char string a left/right pair.
            // Any other length, including empty, throws ArgumentException; a null string throws on
            // Length.
            if (scopeString.Length == 1)
            {
                CodeScope.checkScopeSymbol(scopeString[0]);
                this.construct(scopeString[0], scopeString[0], scopeType);
            }
            else if (scopeString.Length == 2)
            {
                CodeScope.checkScopeSymbol(scopeString[0]);
                CodeScope.checkScopeSymbol(scopeString[1]);
                this.construct(scopeString[0], scopeString[1], scopeType);
            }
            else
                CodeScope.throwInvalidScopeString(scopeString);
        }

        // public methods
        public bool EqualsWithSymbol(char symbol, CodeScopeCompareType compareType = CodeScopeCompareType.BothScopes)
        {
            switch (compareType)
            {
                case CodeScopeCompareType.AnyScope:
                    return (this.LeftScope == symbol || this.RightScope == symbol);
                case CodeScopeCompareType.BothScopes:
                    // BothScopes is true only for a symmetric scope whose char equals the symbol,
                    // so for "()" it is never true.
                    return (this.LeftScope == symbol && this.RightScope == symbol);
                case CodeScopeCompareType.LeftScope:
                    return (this.LeftScope == symbol);
                case CodeScopeCompareType.RightScope:
                    return (this.RightScope == symbol);
                default:
                    throw new EnumNotAssignableException(compareType);
            }
        }

        // overriden methods
        public override string ToString()
        {
            return this.Name;
        }
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            var nObj = obj as CodeScope;
            if (nObj == null) return false;
            // ScopeType is ignored, so scopes with the same chars and different types are equal
            // and hash alike.
            return (this.LeftScope == nObj.LeftScope && this.RightScope == nObj.RightScope);
        }
        public override int GetHashCode()
        {
            // For a symmetric scope both hashes are equal and their XOR is 0, so every symmetric
            // scope has hash code 0.
            return this.LeftScope.GetHashCode() ^ this.RightScope.GetHashCode();
        }
    }
}
