using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;

namespace Raise.Language.Model
{
	/// <summary>
	/// Represents a THEN type word that can be added to a <see cref="Raise.Language.Model.WordTypePool" />.
	/// </summary>
	public
	sealed class ThenWordType : WordType
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="ThenWordType" /> class by using the specified name and glyph type objects.
		/// </summary>
		/// <param name="name">The name of the instance of <see cref="Raise.Language.Model.ThenWordType" /> to create.</param>
		/// <param name="primaryGlyphType">The <see cref="System.Type" /> object representing type of <see cref="Raise.Language.Model.Glyph" /> that triggers the ability of the word.</param>
		/// <param name="secondaryGlyphType">
		/// The optional <see cref="System.Type" /> object representing second type of <see cref="Raise.Language.Model.Glyph" />.
		/// The first trigger glyph type <paramref name="primaryGlyphType" /> can be extended up to two types of glyphs.
		/// </param>
		/// <param name="alterableStateTypes">
		/// The optional list of <see cref="System.Type" /> objects representing types of <see cref="Raise.Language.RStates.RState" /> that are
		/// allowed to be altered by the instance.
		/// </param>
		public
		ThenWordType(String name, Type primaryGlyphType, Type secondaryGlyphType = null, IEnumerable<Type> alterableStateTypes = null) :
			base(name, primaryGlyphType, secondaryGlyphType, alterableStateTypes)
		{
		}

		#endregion // Constructor

		#region Overrides

		#region context

		protected override
		WordContext context
		{
			get
			{
				// Always Then; the pool matches lookups on this context, so the same glyph pair
				// can also name an IF word without clashing.
				Contract.Ensures(Enum.IsDefined(typeof(WordContext), Contract.Result<WordContext>()));

				const WordContext retVal = WordContext.Then;

				return retVal;
			}
		}

		#endregion // context

		#endregion // Overrides

		#region Contract

		[ContractInvariantMethod]
		protected override
		void objectInvariant()
		{
			base.objectInvariant();
		}

		#endregion // Contract
	}
}
