/*
 * Generic base for a set of glyphs of one Glyph subtype T. It is exposed both through the typed
 * IGlyphContainer<T> and the non-generic IGlyphContainer, so callers that only know Glyph can
 * still query it. The glyph collection and the singleton flag are private readonly fields, so both
 * are fixed once construction ends. When the flag is true, the object invariant demands exactly
 * one glyph in the collection.
 */
namespace Raise.Language.Model
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.Contracts;
    using Raise.Language.Rules;
    
    public abstract class GlyphContainer<T> : IGlyphContainer<T>, IGlyphContainer
        where T : Glyph
    {
        /// <summary>
        /// Readonly, so fixed for the object's lifetime; a true value, through the invariant below,
        /// pins the item count at exactly one.
        /// </summary>
        private readonly bool glyphIsSingleton;
        private readonly GlyphCollection<T> items;

        protected GlyphContainer(bool glyphIsSingleton)
        { }

        [ContractInvariantMethod]
        private void ObjectInvariant()
        {
            // Reads as: a singleton container holds exactly one glyph, while a non-singleton one
            // may hold any number, zero included. Code Contracts checks it on exit from public
            // methods.
            Contract.Invariant(this.GlyphIsSingleton && this.items.Count == 1 || !this.GlyphIsSingleton);
        }

        protected void AddGlyph(T item)
        {
           // A null item is refused with ArgumentNullException.
           Contract.Requires<ArgumentNullException>(item != null);
        }
 
        [Pure]
        protected bool ContainsGlyphValue(string glyphValue)
        {
            // The value must pass GlyphRules.ValueIsValid first; an invalid string is a contract
            // failure, not a false result.
            Contract.Requires(GlyphRules.ValueIsValid(glyphValue));
            return default(bool);
        }

        [Pure]
        protected bool ContainsGlyph(T item)
        {
            return default(bool);
        }

        public virtual bool ValueIsAllowed(string value)
        {
            return default(bool);
        }

        /// <summary>
        /// Each concrete container supplies its own name for the glyph type it holds.
        /// </summary>
        public abstract string GlyphTypeName { get; }

        public bool GlyphIsSingleton
        {
            get { return default(bool); }
        }

        public Type GlyphType
        {
            get { return default(Type); }
        }

        public T GetGlyph(string value)
        {
            return default(T);
        }

        public T GetSingletonGlyph()
        {
            return default(T);
        }

        /// <summary>
        /// Explicit implementation for callers holding only the non-generic IGlyphContainer; the
        /// result is typed as the base Glyph.
        /// </summary>
        Glyph IGlyphContainer.GetGlyph(string value)
        {
            return default(Glyph);
        }

        Glyph IGlyphContainer.GetSingletonGlyph()
        {
            return default(Glyph);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return default(IEnumerator<T>);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return default(IEnumerator);
        }

        public IList<string> GetAllowedGlyphValues()
        {
            return default(IList<string>);
        }
    }
}
