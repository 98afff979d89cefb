/*
 * Looks up glyph containers by glyph type name or by type, each with a matching Contains check.
 * Shortcut methods fetch a glyph or a singleton glyph straight from the pool without taking the
 * container first.
 */
using System.Collections.Generic;
using System.Diagnostics.Contracts;

namespace Raise.Language.Model
{
    public interface IGlyphPool
    {
        IGlyphContainer this[string glyphTypeName] { get; }

        [Pure]
        bool ContainsTypeName(string glyphTypeName);

        Glyph GetGlyph(string glyphTypeName, string value);

        Glyph GetSingletonGlyph(string glyphTypeName);

        IGlyphContainer this[System.Type glyphType] { get; }

        [Pure]
        bool ContainsType(System.Type glyphType);

        Glyph GetGlyph(System.Type glyphType, string value);

        Glyph GetSingletonGlyph(System.Type glyphType);

        IList<string> GetAllowedGlyphTypeNames();
    }
}
