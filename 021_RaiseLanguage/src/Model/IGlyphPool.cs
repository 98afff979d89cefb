/*
 * A registry of glyph containers, keyed both by type name string and by glyph Type. It has
 * shortcuts that fetch a glyph or a singleton glyph directly.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;

namespace Raise.Language.Model
{
    [ContractClass(typeof(IGlyphPoolContract))]
    public interface IGlyphPool
    {
        IGlyphContainer this[string glyphTypeName] { get; }

        /// <summary>
        /// Pure lets these checks appear in contract conditions.
        /// </summary>
        [Pure]
        bool ContainsTypeName(string glyphTypeName);

        Glyph GetGlyph(string glyphTypeName, string value);

        Glyph GetSingletonGlyph(string glyphTypeName);

        IGlyphContainer this[Type glyphType] { get; }

        [Pure]
        bool ContainsType(Type glyphType);

        Glyph GetGlyph(Type glyphType, string value);

        Glyph GetSingletonGlyph(Type glyphType);

        IList<string> GetAllowedGlyphTypeNames();
    }
}
