/*
 * Keyed collection of scopes, keyed by Name. Adding a second scope with the same two chars throws
 * ArgumentException from KeyedCollection, whatever its ScopeType. All AddRange overloads go
 * through Add. FindScope and FindScopes test each scope's chars against a symbol in collection
 * order.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;

namespace Ralsavel.Core.SourceCode
{
    public class CodeScopeCollection : KeyedCollection<string, CodeScope>, ICloneable
    {
        // protected methods
        protected virtual object clone()
        {
            var returnValue = new CodeScopeCollection();
            // The clone holds the same CodeScope objects. It is always a plain
            // CodeScopeCollection, so a CodeQuoteCollection's escape and multi-line symbols are
            // not carried over.
            returnValue.AddRange(this.ToArray());
            return returnValue;
        }

        // public methods
        public void AddRange(params string[] scopes)
        {
            // ToArray builds every CodeScope before any is added, so one invalid string leaves the
            // collection unchanged.
            var scopeArray = scopes.Select((scopeString) => new CodeScope(scopeString)).ToArray();
            this.AddRange(scopeArray);
        }
        public void AddRange(CodeScope[] scopes)
        {
            // A duplicate partway through throws after the earlier items have already been added.
            foreach (var item in scopes)
                this.Add(item);
        }
        public void AddRange(System.Collections.Generic.IEnumerable<CodeScope> scopes)
        {
            this.AddRange(scopes.ToArray());
        }
        /// <summary>
        /// Returns the first match in collection order, or null. Example: '(' with LeftScope finds
        /// the "()" scope.
        /// </summary>
        public CodeScope FindScope(char symbol, CodeScopeCompareType compareType = CodeScopeCompareType.BothScopes)
        {
            foreach (var item in this)
            {
                if (item.EqualsWithSymbol(symbol, compareType))
                    return item;
            }
            return default(CodeScope);
        }
        public CodeScope[] FindScopes(char symbol, CodeScopeCompareType compareType = CodeScopeCompareType.BothScopes)
        {
            var returnValue = new Ralsavel.ObjectModel.TupleList<CodeScope>();
            foreach (var item in this)
            {
                if (item.EqualsWithSymbol(symbol, compareType))
                    returnValue.Add(item);
            }
            return returnValue.ToArray();
        }

        // overriden methods
        protected override string GetKeyForItem(CodeScope item)
        {
            return item.ToString();
        }

        // ICloneable impl
        public object Clone()
        {
            return this.clone();
        }
    }
}
