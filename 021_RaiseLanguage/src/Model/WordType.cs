/*
 * Abstract base for word types: a name, a primary and optional secondary glyph type and a
 * read-only list of alterable state types, with each subclass supplying its WordContext.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.Contracts;

using Raise.Language.RStates;
using Raise.Language.Rules;

namespace Raise.Language.Model
{
	[ContractClass(typeof(WordTypeContract))]
	public abstract class WordType
	{
		private readonly string name;
		private readonly Type primaryGlyphType;
		private readonly Type secondaryGlyphType;
		private readonly ReadOnlyCollection<Type> alterableStateTypes;

		protected abstract WordContext context { get; }
	}
}
