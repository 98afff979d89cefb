/*
 * A collection of glyphs of one type. It checks which values are allowed, lists them, and returns
 * a glyph for each value or a single one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.Contracts;

namespace Raise.Language.Model
{
    [ContractClass(typeof(IGlyphContainerContract))]
    public interface IGlyphContainer : IEnumerable
    {
        bool GlyphIsSingleton { get; }

        Type GlyphType { get; }

        string GlyphTypeName { get; }

        /// <summary>
        /// Marked Pure so that it can be called inside contract conditions.
        /// </summary>
        [Pure]
        bool ValueIsAllowed(string value);

        Glyph GetGlyph(string value);

        Glyph GetSingletonGlyph();

        IList<string> GetAllowedGlyphValues();
    }
}
