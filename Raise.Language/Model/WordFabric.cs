/*
 * Builds Word instances from a word type name and optional glyph values, resolving the word type
 * through a word type pool and each glyph through a glyph pool. Both pools are fixed at
 * construction and are never null; the parameterless constructor creates its own pools. CreateWord
 * validates every argument, looks up the word type, fetches the primary glyph and, if the type has
 * one, the secondary glyph, and hands them to Word.Create.
 */
using System;
using System.Diagnostics.Contracts;
using Raise.Language.Rules;

namespace Raise.Language.Model {
	/// <summary>
	/// Immutable <see cref="Word"/> factory.
	/// </summary>
	public sealed class WordFabric : IWordFabric {
		private readonly IWordTypePool wordTypePool;
		private readonly IGlyphPool glyphPool;

		private bool evaluatingInvariant;

		[ContractInvariantMethod]
		protected void ObjectInvariant() {
			if ( ! evaluatingInvariant) {
				evaluatingInvariant = true;
				try {
					Contract.Invariant(this.wordTypePool != null);
					Contract.Invariant(this.glyphPool != null);
				}
				finally {
					evaluatingInvariant = false;
				}
			}
		}

		/// <summary>
		/// A null value asks the pool for the singleton glyph of that type; any other value asks
		/// for the glyph with that value.
		/// </summary>
		private Glyph getGlyph(Type glyphType, string glyphValue) {
			Contract.Requires(glyphType != null);
			Contract.Requires(glyphValue == null || GlyphRules.ValueIsValid(glyphValue));
			Glyph result = glyphValue != null ? this.glyphPool.GetGlyph(glyphType, glyphValue) : this.glyphPool.GetSingletonGlyph(glyphType);
			Contract.Ensures(result != null);
			return result;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:WordFabric"/> class.
		/// </summary>
		/// <param name="wordTypePool">Free <see cref="T:IWordTypePool"/>.</param>
		/// <param name="glyphPool">Free <see cref="T:IGlyphPool"/>.</param>
		public WordFabric(IWordTypePool wordTypePool, IGlyphPool glyphPool) {
			if (wordTypePool == null) throw new ArgumentNullException("wordTypePool");
			if (glyphPool == null) throw new ArgumentNullException("glyphPool");
			bool wasEvaluatingInvariant;
			wasEvaluatingInvariant = evaluatingInvariant;
			evaluatingInvariant = true;
			this.wordTypePool = wordTypePool;
			this.glyphPool = glyphPool;
			evaluatingInvariant = wasEvaluatingInvariant;
			ObjectInvariant();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:WordFabric"/> class.
		/// </summary>
		public WordFabric() {
			// Each pool is built here with its filling flag set to true, and the fabric owns these
			// pools, unlike the other constructor, which uses the pools the caller passes in.
			bool wasEvaluatingInvariant;
			wasEvaluatingInvariant = evaluatingInvariant;
			bool doWordTypeFilling;
			evaluatingInvariant = true;
			doWordTypeFilling = true;
			this.wordTypePool = new WordTypePool(doWordTypeFilling);
			bool doGlyphFilling;
			doGlyphFilling = true;
			this.glyphPool = new GlyphPool(doGlyphFilling);
			evaluatingInvariant = wasEvaluatingInvariant;
			ObjectInvariant();
		}

		/// <summary>
		/// Creates a new <see cref="Word"/> instance.
		/// </summary>
		/// <typeparam name="T">Type of <see cref="Word"/>.</typeparam>
		/// <param name="wordTypeName">Name of <see cref="WordType"/>.</param>
		/// <param name="primaryGlyphValue">Primary <see cref="Glyph"/> value.</param>
		/// <param name="secondaryGlyphValue">Secondary <see cref="Glyph"/> value.</param>
		/// <returns>
		/// New instance of <see cref="Word"/> or of a type that derives from <see cref="Word"/>.
		/// </returns>
		public T CreateWord<T>(string wordTypeName, string primaryGlyphValue = null,
			string secondaryGlyphValue = null) where T : Word {
			// Arguments are checked again at run time in this order: the word type T, the type
			// name, the primary value, then the secondary value. The first check that fails
			// decides which ArgumentException is thrown.
			Contract.Requires(WordTypeRules.NameIsValid(wordTypeName));
			Contract.Requires(primaryGlyphValue == null || GlyphRules.ValueIsValid(primaryGlyphValue));
			Contract.Requires(secondaryGlyphValue == null || GlyphRules.ValueIsValid(secondaryGlyphValue));
			Contract.Requires(Word.TypeIsAllowed(typeof(T)));
			bool wasEvaluatingInvariant;
			wasEvaluatingInvariant = evaluatingInvariant;
			bool typeIsAllowed;
			evaluatingInvariant = true;
			typeIsAllowed = Word.TypeIsAllowed(typeof(T));
			if ( ! typeIsAllowed) {
				throw new ArgumentException("T");
			}
			bool wordTypeNameIsValid;
			wordTypeNameIsValid = WordTypeRules.NameIsValid(wordTypeName);
			if ( ! wordTypeNameIsValid) {
				throw new ArgumentException("wordTypeName");
			}
			bool primaryGlyphValueIsValid;
			primaryGlyphValueIsValid =
				primaryGlyphValue == null || GlyphRules.ValueIsValid(primaryGlyphValue);
			if ( ! primaryGlyphValueIsValid) {
				throw new ArgumentException("primaryGlyphValue");
			}
			bool secondaryGlyphValueIsValid;
			secondaryGlyphValueIsValid =
				secondaryGlyphValue == null || GlyphRules.ValueIsValid(secondaryGlyphValue);
			if ( ! secondaryGlyphValueIsValid) {
				throw new ArgumentException("secondaryGlyphValue");
			}
			WordType wordType;
			// The word type decides which glyph types are fetched; the caller's values only pick a
			// glyph within those types.
			wordType = this.wordTypePool.GetWordType(wordTypeName);
			Glyph primaryGlyph = this.getGlyph(wordType.PrimaryGlyphType, primaryGlyphValue);
			Contract.Assume(primaryGlyph.GetType() == wordType.PrimaryGlyphType);
			// When the word type has no secondary glyph type, secondaryGlyph stays null and any
			// secondaryGlyphValue passed in is ignored. For example, a valid secondary value given
			// for such a type still yields a word with no secondary glyph.
			Type secondaryGlyphType = wordType.SecondaryGlyphType;
			Glyph secondaryGlyph =
				secondaryGlyphType != null ? this.getGlyph(secondaryGlyphType, secondaryGlyphValue) : null;
			Contract.Assume(secondaryGlyph == null || secondaryGlyph.GetType() == wordType.SecondaryGlyphType);
			T wordInstance;
			wordInstance = Word.Create<T>(wordType, primaryGlyph, secondaryGlyph);
			T result = wordInstance;
			Contract.Ensures(result != null);
			evaluatingInvariant = wasEvaluatingInvariant;
			ObjectInvariant();
			return result;
		}
	}
}
