using System.Diagnostics.Contracts;
using Raise.Language.Rules;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;

namespace Raise.Language {
	/// <summary>
	/// Shared static chain data.
	/// </summary>
	internal static class SharedChainData {
		internal const string NoneChainName = "None";
		/// <summary>
		/// Must be one of AllowedChainNames, or CurrentChain.Default finds no entry and throws.
		/// </summary>
		internal const string DefaultChainName = "A";

		/// <summary>
		/// Collection of allowed chain names in the system.
		/// </summary>
		internal static readonly ReadOnlyCollection<string> AllowedChainNames = new[] {
			"A", "B", "C", "D", "E", "F", "G", "H"
		}.ToList().AsReadOnly();
	}
}
