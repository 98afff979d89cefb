using System;
using System.Diagnostics.Contracts;

namespace Raise.Language.Model
{
	/// <summary>
	/// Represents a collection of glyph containers where glyph types are considered as 
	/// unique keys for glyph containers that are related to these glyph types.
	/// </summary>
	internal sealed class GlyphContainerByTypeCollection :
	System.Collections.ObjectModel.KeyedCollection<Type, IGlyphContainer>
	{
		#region Constructors

		public GlyphContainerByTypeCollection()
		{
		}

		#endregion // Constructors


		#region Functions

		/// <summary>
		/// Keys each container by its glyph type, so adding a second container for the same type
		/// throws.
		/// </summary>
		protected override Type GetKeyForItem(IGlyphContainer item)
		{
			return item.GlyphType;
		}

		#endregion // Functions
	}
}
