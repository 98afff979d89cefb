/*
 * States the Code Contracts conditions for IGlyphPool, which finds glyph containers and glyphs
 * either by type name or by Type. Each lookup needs a non-null key, and each returned container or
 * glyph must not be null. A container found by name must report a type name that passes
 * KnowledgeRules.NameIsValid. A container found by Type must report a non-null GlyphType.
 * Singleton glyphs must pass both GlyphRules checks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using Raise.Language.Rules;

namespace Raise.Language.Model
{
    [ContractClassFor(typeof(IGlyphPool))]
    internal abstract class IGlyphPoolContract : IGlyphPool
    {
        #region Explicit Indexer

        IGlyphContainer IGlyphPool.this[string glyphTypeName]
        {
            get
            {
                Contract.Requires<ArgumentNullException>(glyphTypeName != null);
                Contract.Ensures(Contract.Result<IGlyphContainer>() != null);
                // The name check applies to the returned container's own GlyphTypeName, not to the
                // key passed in; the key only has to be non-null.
                Contract.Ensures(KnowledgeRules.NameIsValid(Contract.Result<IGlyphContainer>().GlyphTypeName));

                return default(IGlyphContainer);
            }
        }

        IGlyphContainer IGlyphPool.this[Type glyphType]
        {
            get
            {
                Contract.Requires<ArgumentNullException>(glyphType != null);
                Contract.Ensures(Contract.Result<IGlyphContainer>() != null);
                // A lookup by Type only promises a non-null GlyphType; no name check is made on
                // this path.
                Contract.Ensures(Contract.Result<IGlyphContainer>().GlyphType != null);

                return default(IGlyphContainer);
            }
        }

        #endregion


        #region Explicit Methods

        bool IGlyphPool.ContainsTypeName(string glyphTypeName)
        {
            // Only a non-null key is required, and false is a valid answer for an unknown name;
            // the indexer and GetGlyph, by contrast, must return a non-null result.
            Contract.Requires<ArgumentNullException>(glyphTypeName != null);

            return default(bool);
        }

        Glyph IGlyphPool.GetGlyph(string glyphTypeName, string value)
        {
            Contract.Requires<ArgumentNullException>(glyphTypeName != null);
            Contract.Requires<ArgumentNullException>(value != null);
            // Both keys must be non-null. The result must not be null, but unlike
            // GetSingletonGlyph, no rule is stated on its type name or value.
            Contract.Ensures(Contract.Result<Glyph>() != null);

            return default(Glyph);
        }

        Glyph IGlyphPool.GetSingletonGlyph(string glyphTypeName)
        {
            // Unlike IGlyphContainer.GetSingletonGlyph, no precondition requires the container to
            // be a singleton; the name only has to be non-null.
            Contract.Requires<ArgumentNullException>(glyphTypeName != null);
            Contract.Ensures(Contract.Result<Glyph>() != null);
            Contract.Ensures(GlyphRules.TypeNameIsValid(Contract.Result<Glyph>().TypeName));
            Contract.Ensures(GlyphRules.ValueIsValid(Contract.Result<Glyph>().Value));

            return default(Glyph);
        }

        bool IGlyphPool.ContainsType(Type glyphType)
        {
            Contract.Requires<ArgumentNullException>(glyphType != null);

            return default(bool);
        }

        Glyph IGlyphPool.GetGlyph(Type glyphType, string value)
        {
            Contract.Requires<ArgumentNullException>(glyphType != null);
            Contract.Requires<ArgumentNullException>(value != null);
            Contract.Ensures(Contract.Result<Glyph>() != null);

            return default(Glyph);
        }

        Glyph IGlyphPool.GetSingletonGlyph(Type glyphType)
        {
            Contract.Requires<ArgumentNullException>(glyphType != null);
            Contract.Ensures(Contract.Result<Glyph>() != null);
            Contract.Ensures(GlyphRules.TypeNameIsValid(Contract.Result<Glyph>().TypeName));
            Contract.Ensures(GlyphRules.ValueIsValid(Contract.Result<Glyph>().Value));

            return default(Glyph);
        }

        IList<string> IGlyphPool.GetAllowedGlyphTypeNames()
        {
            Contract.Ensures(Contract.Result<IList<string>>() != null);
            // Each listed name must pass the same KnowledgeRules.NameIsValid check that applies to
            // containers found by name.
            Contract.Ensures(Contract.Result<IList<string>>().All(KnowledgeRules.NameIsValid));

            return default(IList<string>);
        }

        #endregion
    }
}
