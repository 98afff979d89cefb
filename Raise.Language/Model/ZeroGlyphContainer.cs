/*
 * Singleton container holding exactly one ZeroGlyph, created in its constructor, so
 * GetSingletonGlyph returns that instance and the base invariant's count of one holds.
 */
using System.Diagnostics.Contracts;
using Raise.Language.Rules;

namespace Raise.Language.Model
{
	internal sealed class ZeroGlyphContainer :
	GlyphContainer<ZeroGlyph>
	{
		#region Constructors

		public ZeroGlyphContainer() :
		base(true)
		{
			AddGlyph(new ZeroGlyph());
		}

		#endregion // Constructors

		#region Identification

		public override string GlyphTypeName
		{
			get
			{
				var result = ZeroGlyph.Name;
				Contract.Ensures(GlyphRules.TypeNameIsValid(result));

				return result;
			}
		}

		#endregion // Identification


		#region Invariant

		[ContractInvariantMethod]
		protected override void Invariant()
		{
			// Runs the base singleton check first; this override adds no checks of its own.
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
