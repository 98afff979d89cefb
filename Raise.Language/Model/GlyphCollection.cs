using System;
using System.Diagnostics.Contracts;
using System.Diagnostics.CodeAnalysis;
using System.Collections.ObjectModel;

namespace Raise.Language.Model {
	/// <summary>
	/// Keyed <see cref="Glyph"/> collection.
	/// </summary>
	/// <typeparam name="T">Type of <see cref="Glyph"/>.</typeparam>
	internal sealed class GlyphCollection<T> : KeyedCollection<string, T> where T : Glyph {
		/// <summary>
		/// Initializes a new instance of the <see cref="T:GlyphCollection"/> class.
		/// </summary>
		public GlyphCollection() {}

		/// <summary>
		/// The glyph value is the key, so two glyphs with the same value cannot sit in one
		/// collection; adding a second one throws ArgumentException.
		/// </summary>
		protected override string GetKeyForItem(T item) {
			string result = item.Value; Contract.Ensures(result != null); return result;
		}
	}
}
