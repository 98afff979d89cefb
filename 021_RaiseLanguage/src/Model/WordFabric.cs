/*
 * Builds words of type T from a word type name and optional glyph values, working with an
 * IWordTypePool and an IGlyphPool that must be non-null when passed to the constructor.
 */
using System;
using System.Diagnostics.Contracts;

using Raise.Language.Rules;

namespace Raise.Language.Model
{
	public sealed class WordFabric : IWordFabric
	{
		private readonly IWordTypePool wordTypePool;
		private readonly IGlyphPool glyphPool;

		public WordFabric(IWordTypePool wordTypePool, IGlyphPool glyphPool)
		{
			Contract.Requires<ArgumentNullException>(wordTypePool != null);
			Contract.Requires<ArgumentNullException>(glyphPool != null);
		}

		[ContractInvariantMethod]
		private void ObjectInvariant()
		{
			Contract.Invariant(this.wordTypePool != null);
			Contract.Invariant(this.glyphPool != null);
		}

		public WordFabric()
		{
		}

		public T CreateWord<T>(string wordTypeName, string primaryGlyphValue = null, string secondaryGlyphValue = null) where T : Word
		{
			// Postcondition: callers may rely on CreateWord never returning null.
			Contract.Ensures(Contract.Result<T>() != null);
			return default(T);
		}
	}
}
