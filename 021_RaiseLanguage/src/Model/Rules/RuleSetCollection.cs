/*
 * Keyed collection of RuleSet items with string keys, holding a name index whose invariant
 * requires it to stay above zero.
 */
using System.Diagnostics.Contracts;

using Raise.Language.Rules;
using Raise.ObjectModel;

namespace Raise.Language.Model.Rules
{
	public sealed class RuleSetCollection : NotNullKeyedCollection<string, RuleSet>
	{
		/// <summary>
		/// Composite format string; with string.Format, index 3 gives RuleSet3.
		/// </summary>
		private const string nameTemplate = "RuleSet{0}";

		private int nameIndex;

		private void incrementNameIndex()
		{
		}

		[ContractInvariantMethod]
		private void ObjectInvariant()
		{
			Contract.Invariant(this.nameIndex > 0);
		}

		protected override string GetKeyForItem(RuleSet item)
		{
			return null;
		}
	}
}
