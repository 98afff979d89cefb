/*
 * A typed glyph container: it has the same lookups as IGlyphContainer, but returns and enumerates
 * T glyphs.
 */
using System.Collections.Generic;
using System.Diagnostics.Contracts;

namespace Raise.Language.Model
{
    [ContractClass(typeof(IGlyphContainer1Contract<>))]
    public interface IGlyphContainer<T> : IGlyphContainer, IEnumerable<T> where T : Glyph
    {
        new T GetGlyph(string value);

        new T GetSingletonGlyph();
    }
}
