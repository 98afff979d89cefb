/*
 * Glyph subtype for a chain name: the name becomes the glyph's value, and contracts require it to
 * pass ChainRules.NameIsValid.
 */
using System;
using System.Diagnostics.Contracts;

using Raise.Language.Rules;

namespace Raise.Language.Model
{
	public sealed class ChainGlyph : Glyph
	{
		public const string Name = "Chain";

		/// <summary>
		/// Internal, so only code in this assembly can create chain glyphs.
		/// </summary>
		internal ChainGlyph(string chainName)
			: base(Name, chainName)
		{
			Contract.Requires(ChainRules.NameIsValid(chainName));
		}

		#region Object Invariant
		[ContractInvariantMethod]
		private void ObjectInvariant()
		{
			Contract.Invariant(ChainRules.NameIsValid(this.Value));
		}
		#endregion
	}
}
