/*
 * Rule made of an if word, a then word and a chain word; the constructor and each setter require
 * non-null words, and the invariants keep all three fields non-null.
 */
using System;
using System.Diagnostics.Contracts;

namespace Raise.Language.Model.Rules
{
	public sealed class Rule
	{
		private IfWord ifWord;
		private ThenWord thenWord;
		private ChainWord chainWord;

		public Rule(IfWord ifWord, ThenWord thenWord, ChainWord chainWord)
		{
			Contract.Requires<ArgumentNullException>(ifWord != null);
			Contract.Requires<ArgumentNullException>(thenWord != null);
			Contract.Requires<ArgumentNullException>(chainWord != null);
		}

		[ContractInvariantMethod]
		private void ObjectInvariant()
		{
			Contract.Invariant(this.ifWord != null);
			Contract.Invariant(this.thenWord != null);
			Contract.Invariant(this.chainWord != null);
		}

		/// <summary>
		/// Write-only property; a null value throws ArgumentNullException, like the other two
		/// setters.
		/// </summary>
		public IfWord IfWord
		{
			set
			{
				Contract.Requires<ArgumentNullException>(value != null);
			}
		}


		public ThenWord ThenWord
		{
			set
			{
				Contract.Requires<ArgumentNullException>(value != null);
			}
		}


		public ChainWord ChainWord
		{
			set
			{
				Contract.Requires<ArgumentNullException>(value != null);
			}
		}
	}
}
