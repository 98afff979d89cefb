/*
 * States the Code Contracts conditions for the generic IGlyphContainer<T>, whose members return T
 * instead of Glyph. It derives from IGlyphContainerContract, so the non-generic conditions still
 * apply. The typed GetGlyph and GetSingletonGlyph repeat the same rules: a non-null value, a
 * non-null result, and a singleton glyph only when GlyphIsSingleton is true.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using Raise.Language.Rules;

namespace Raise.Language.Model
{
    [ContractClassFor(typeof(IGlyphContainer<>))]
    internal abstract class IGlyphContainer1Contract<T> : IGlyphContainerContract, IGlyphContainer<T> where T : Glyph
    {
        #region Explicit Methods

        T IGlyphContainer<T>.GetGlyph(string value)
        {
            Contract.Requires<ArgumentNullException>(value != null);
            Contract.Ensures(Contract.Result<T>() != null);

            return default(T);
        }

        T IGlyphContainer<T>.GetSingletonGlyph()
        {
            Contract.Requires<ArgumentNullException>(((IGlyphContainer)this).GlyphIsSingleton);
            // Checked through the T result, to which the Glyph rules apply because T derives from
            // Glyph.
            Contract.Ensures(Contract.Result<T>() != null);
            Contract.Ensures(GlyphRules.TypeNameIsValid(Contract.Result<T>().TypeName));
            Contract.Ensures(GlyphRules.ValueIsValid(Contract.Result<T>().Value));

            return default(T);
        }

        /// <summary>
        /// The typed enumerator has no condition, unlike the non-generic one, which must not be
        /// null.
        /// </summary>
        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            return default(IEnumerator<T>);
        }

        #endregion
    }
}
