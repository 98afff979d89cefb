/*
 * Holds ObjectGlyph instances, reporting ObjectGlyph.Name as its glyph type name;
 * GlyphContainerByStringCollection uses that name as the key that indexes the container.
 */
using System;
using System.Diagnostics.Contracts;
using Raise.Language.Rules;

namespace Raise.Language.Model
{
	/// <summary>
	/// Used while storing instances of <see cref="Raise.Language.Model.ObjectGlyph"/> class.
	/// </summary>
	internal
	sealed class ObjectGlyphContainer : GlyphContainer<ObjectGlyph>
	{
		#region Constructor

		public
		ObjectGlyphContainer() : base(true)
		{
			// Seeds the container with one ObjectGlyph as soon as it is built.
			AddGlyph(new ObjectGlyph());
		}

		#endregion // Constructor

		#region Properties

		public override
		String GlyphTypeName
		{
			get
			{
				Contract.Ensures(GlyphRules.TypeNameIsValid(Contract.Result<String>()));

				var retVal = ObjectGlyph.Name;
				
				return retVal;
			}
		}

		#endregion // Properties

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
