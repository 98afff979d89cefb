/*
 * Declares the Code Contracts conditions that implementations of IGlyphContainer must meet:
 * non-null results, names and values that pass the KnowledgeRules and GlyphRules checks, and the
 * singleton rules. The members here only state conditions through Contract calls. The
 * ContractClassFor attribute ties this class to the interface, whose ContractClass attribute
 * points back here. GlyphIsSingleton links the members: GetSingletonGlyph may be called only when
 * it is true, and then GetAllowedGlyphValues must hold exactly one value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using Raise.Language.Rules;

namespace Raise.Language.Model
{
    [ContractClassFor(typeof(IGlyphContainer))]
    internal abstract class IGlyphContainerContract : IGlyphContainer
    {
        /// <summary>
        /// No condition is placed on GlyphIsSingleton itself; other members' conditions read it.
        /// </summary>
        bool IGlyphContainer.GlyphIsSingleton { get { return default(bool); } }

        Type IGlyphContainer.GlyphType
        {
            get
            {
                Contract.Ensures(Contract.Result<Type>() != null);

                return default(Type);
            }
        }

        string IGlyphContainer.GlyphTypeName
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                // The container's type name must pass KnowledgeRules.NameIsValid, which matches it
                // against Mvp.AsciiLettersDigitsUnderscoreRegex.
                Contract.Ensures(KnowledgeRules.NameIsValid(Contract.Result<string>()));

                return default(string);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            Contract.Ensures(Contract.Result<IEnumerator>() != null);

            return default(IEnumerator);
        }

        bool IGlyphContainer.ValueIsAllowed(string value)
        {
            Contract.Requires<ArgumentNullException>(value != null);

            return default(bool);
        }

        Glyph IGlyphContainer.GetGlyph(string value)
        {
            Contract.Requires<ArgumentNullException>(value != null);
            Contract.Ensures(Contract.Result<Glyph>() != null);

            return default(Glyph);
        }

        Glyph IGlyphContainer.GetSingletonGlyph()
        {
            // Callers may ask for the singleton glyph only when GlyphIsSingleton is true.
            Contract.Requires<ArgumentNullException>(((IGlyphContainer)this).GlyphIsSingleton);
            Contract.Ensures(Contract.Result<Glyph>() != null);
            // The glyph's TypeName is checked with GlyphRules against Mvp.AsciiLettersRegex, not
            // with the KnowledgeRules check used for GlyphTypeName.
            Contract.Ensures(GlyphRules.TypeNameIsValid(Contract.Result<Glyph>().TypeName));
            Contract.Ensures(GlyphRules.ValueIsValid(Contract.Result<Glyph>().Value));

            return default(Glyph);
        }

        IList<string> IGlyphContainer.GetAllowedGlyphValues()
        {
            Contract.Ensures(Contract.Result<IList<string>>() != null);
            // Written as "not singleton, or count is one": a singleton container must list exactly
            // one value, while other containers may list any number.
            Contract.Ensures(!(((IGlyphContainer)this).GlyphIsSingleton) ||
                             Contract.Result<IList<string>>().Count == 1);
            // No entry may be null, which also meets the non-null precondition of
            // GlyphRules.ValueIsValid in the next check.
            Contract.Ensures(!(Contract.Result<IList<string>>().Contains(null)));
            Contract.Ensures(Contract.Result<IList<string>>().All(GlyphRules.ValueIsValid));

            return default(IList<string>);
        }
    }
}
