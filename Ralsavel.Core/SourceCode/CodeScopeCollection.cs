/*
 * A collection of CodeScope items keyed by Name, which can be filled from plain names, arrays or
 * sequences and searched by a symbol character. Plain names become Normal scopes. Clone builds a
 * new collection holding the same CodeScope instances.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Ralsavel.Core.SourceCode
{
	public class CodeScopeCollection : KeyedCollection<string, CodeScope>, ICloneable
	{
		protected virtual object clone()
		{
			return new CodeScopeCollection((IEnumerable<CodeScope>)this);
		}

		/// <summary>
		/// Passing -1 as the dictionary threshold keeps the base class from building a lookup
		/// dictionary, so key lookups scan the list; a repeated name still makes Add throw
		/// ArgumentException.
		/// </summary>
		public CodeScopeCollection(params string[] scopes)
			: base(null, -1)
		{
			AddRange(scopes);
		}

		public CodeScopeCollection(CodeScope[] scopes)
			: base(null, -1)
		{
			AddRange(scopes);
		}

		public CodeScopeCollection(IEnumerable<CodeScope> scopes)
			: base(null, -1)
		{
			AddRange(scopes);
		}

		public void AddRange(params string[] scopes)
		{
			if (scopes != null)
			{
				foreach (string scope in scopes)
				{
					Add(new CodeScope(scope, CodeScopeType.Normal));
				}
			}
		}

        public void AddRange(CodeScope[] scopes)
        {
            if (scopes != null)
            {
                AddRange((IEnumerable<CodeScope>)scopes);
            }
        }

		public void AddRange(IEnumerable<CodeScope> scopes)
		{
			if (scopes != null)
			{
				foreach (CodeScope scope in scopes)
				{
					Add(scope);
				}
			}
		}

		/// <summary>
		/// Returns the first scope in insertion order for which EqualsWithSymbol is true, or null
		/// when none matches.
		/// </summary>
		public CodeScope FindScope(char symbol, CodeScopeCompareType compareType = CodeScopeCompareType.BothScopes)
		{
			foreach (CodeScope scope in this)
			{
				if (scope.EqualsWithSymbol(symbol, compareType))
				{
					return scope;
				}
			}
			return null;
		}

		/// <summary>
		/// Unlike FindScope, this collects every match in order; no match gives an empty array, not
		/// null.
		/// </summary>
		public CodeScope[] FindScopes(char symbol, CodeScopeCompareType compareType = CodeScopeCompareType.BothScopes)
		{
			List<CodeScope> result = new List<CodeScope>(Count);
			foreach (CodeScope scope in this)
			{
				if (scope.EqualsWithSymbol(symbol, compareType))
				{
					result.Add(scope);
				}
			}
			return result.ToArray();
		}

		protected override string GetKeyForItem(CodeScope item)
		{
			return item.Name;
		}

		public object Clone()
		{
			return clone();
		}
	}
}
