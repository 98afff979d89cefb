/*
 * Non-singleton container of number glyphs, filled once at construction with one NumberGlyph per
 * integer in the inclusive range from NumberGlyph.MinValue to NumberGlyph.MaxValue.
 */
using System.Diagnostics.Contracts;

using Raise.Language.Rules;

namespace Raise.Language.Model
{
	internal sealed class NumberGlyphContainer :
	GlyphContainer<NumberGlyph>
	{
		#region Constructors

		public NumberGlyphContainer() :
		base(false)
		{
			// Both bounds are included, so bounds of 1 and 3 would give three glyphs; an empty
			// range leaves the container empty, which the base invariant allows.
			for (int number = NumberGlyph.MinValue; number <= NumberGlyph.MaxValue; number++)
			{
				AddGlyph(new NumberGlyph(number));
			}
		}

		#endregion // Constructors

		#region Identification

		public override string GlyphTypeName
		{
			get
			{
				var result = NumberGlyph.Name;
				Contract.Ensures(GlyphRules.TypeNameIsValid(result));

				return result;
			}
		}

		#endregion // Identification


		#region Invariant

		[ContractInvariantMethod]
		protected override void Invariant()
		{
			base.Invariant();

			if (!this.isTransition)
			{
				this.isTransition = true;

				// No additional members

				this.isTransition = false;
			}
		}

		#endregion // Invariant
	}
}
