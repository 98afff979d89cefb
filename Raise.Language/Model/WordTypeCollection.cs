using System.Diagnostics.Contracts;
using System.Diagnostics.CodeAnalysis;
using System.Collections.ObjectModel;
using Raise.Language.Rules;

namespace Raise.Language.Model {
	/// <summary>
	/// Keyed <see cref="WordType"/> collection.
	/// </summary>
	internal sealed class WordTypeCollection : KeyedCollection<string, WordType> {
		/// <summary>
		/// Initializes a new instance of the <see cref="T:WordTypeCollection"/> class.
		/// </summary>
		public WordTypeCollection() {}

		/// <summary>
		/// Word types are keyed by name; a second type with an existing name throws on add, and
		/// lookups by an unknown name throw KeyNotFoundException.
		/// </summary>
		protected override string GetKeyForItem(WordType item) {
			string result = item.Name;
			Contract.Ensures(WordTypeRules.NameIsValid(result));
			return result;
		}
	}
}
