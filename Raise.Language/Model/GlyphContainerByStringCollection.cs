using System;
using System.Collections.ObjectModel;

namespace Raise.Language.Model
{
	/// <summary>
	/// Represents a collection of <see cref="Raise.Language.IGlyphContainer"/> instances
	/// indexed by string.
	/// </summary>
	internal
	sealed class GlyphContainerByStringCollection : KeyedCollection<String, IGlyphContainer>
	{
		#region Constructor

		public
		GlyphContainerByStringCollection()
		{
		}

		#endregion // Constructor

		#region Overrides

		#region GetKeyForItem

		protected override
		String GetKeyForItem(IGlyphContainer item)
		{
			// The key is read when an item is added; a container whose GlyphTypeName equals one
			// already stored makes Add throw ArgumentException.
			return item.GlyphTypeName;
		}

		#endregion // GetKeyForItem

		#endregion // Overrides
	}
}
