/*
 * Base for words, each binding a WordType to a primary glyph and an optional secondary glyph whose
 * runtime types must exactly match the glyph types the word type declares. The constructor checks
 * this, the invariant keeps it, and the static Create<T> states the same rules plus a check that T
 * passes TypeIsAllowed.
 */
using System;
using System.Diagnostics.Contracts;

using Raise.Language.RStates;
using Raise.Language.Rules;

namespace Raise.Language.Model
{
	public abstract class Word
	{
		private readonly WordType wordType;
		private readonly Glyph primaryGlyph;
		private readonly Glyph secondaryGlyph;

		protected Word(WordType wordType, Glyph primaryGlyph, Glyph secondaryGlyph)
		{
			Contract.Requires<ArgumentNullException>(wordType != null);
			Contract.Requires<ArgumentNullException>(primaryGlyph != null);
			// Exact type equality, not assignability: a glyph derived from the declared primary
			// type is rejected.
			Contract.Requires<ArgumentException>(primaryGlyph.GetType() == wordType.PrimaryGlyphType);
			// A null secondary glyph is accepted whatever SecondaryGlyphType the word type
			// declares.
			Contract.Requires<ArgumentException>(secondaryGlyph == null || secondaryGlyph.GetType() == wordType.SecondaryGlyphType);
		}

		#region Object Invariant
		[ContractInvariantMethod]
		private void ObjectInvariant()
		{
			Contract.Invariant(this.wordType != null);
			Contract.Invariant(this.primaryGlyph != null && this.primaryGlyph.GetType() == this.wordType.PrimaryGlyphType);
			Contract.Invariant(this.secondaryGlyph == null || this.secondaryGlyph.GetType() == this.wordType.SecondaryGlyphType);
		}
		#endregion

		[Pure]
		public static bool TypeIsAllowed(Type wordType)
		{
			return false;
		}

		public static T Create<T>(WordType wordType, Glyph primaryGlyph, Glyph secondaryGlyph = null) where T : Word
		{
			Contract.Requires(wordType != null);
			Contract.Requires(primaryGlyph != null && primaryGlyph.GetType() == wordType.PrimaryGlyphType);
			Contract.Requires(secondaryGlyph == null || secondaryGlyph.GetType() == wordType.SecondaryGlyphType);
			// Create<T> uses plain Requires, so failures raise contract failures instead of the
			// typed exceptions the constructor throws.
			Contract.Requires(Word.TypeIsAllowed(typeof(T)));

			return default(T);
		}
	}
}
