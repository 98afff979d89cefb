/*
 * Describes a collection of glyphs of one type, looked up by string value. Callers can test a
 * value with ValueIsAllowed before calling GetGlyph, or take the single glyph when
 * GlyphIsSingleton holds. The generic form narrows results to T.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using Raise.Language.Rules;

namespace Raise.Language.Model
{
    public interface IGlyphContainer : IEnumerable
    {
        bool GlyphIsSingleton { get; }

        Type GlyphType { get; }

        string GlyphTypeName { get; }

        [Pure]
        bool ValueIsAllowed(string value);

        Glyph GetGlyph(string value);

        Glyph GetSingletonGlyph();

        IList<string> GetAllowedGlyphValues();
    }

    public interface IGlyphContainer<T> : IGlyphContainer, IEnumerable<T>
        where T : Glyph
    {
        new T GetGlyph(string value);

        new T GetSingletonGlyph();
    }
}
