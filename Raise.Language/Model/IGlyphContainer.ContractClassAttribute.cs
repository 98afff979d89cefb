/*
 * Declares, for the Code Contracts tools, the preconditions and postconditions that every
 * implementation of IGlyphContainer and of IGlyphContainer<InternalGlyph> must keep. A container
 * reports the Glyph subclass it holds and that subclass's type name. It checks whether a value is
 * allowed and hands out glyphs either by value or as a singleton. The contracts tie each returned
 * glyph back to GlyphType and GlyphTypeName. Members left abstract carry no conditions, and the
 * bodies throw only because a method must return or throw; the Contract calls are what count.
 */
namespace Raise.Language.Model
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.Contracts;
    using Raise.Language.Rules;

    /// <summary>
    /// ContractClassFor links this abstract class to the interface, so the conditions listed here
    /// apply to every implementer of it.
    /// </summary>
    [System.Diagnostics.Contracts.ContractClassFor(typeof(IGlyphContainer))]
    abstract class IGlyphContainerContract : IGlyphContainer
    {
        /// <summary>
        /// The private constructor keeps the class from being instantiated or derived from outside
        /// itself.
        /// </summary>
        private IGlyphContainerContract()
            : base()
        {
        }

        public Type GlyphType
        {
            get
            {
                Contract.Ensures(Contract.Result<Type>() != null);
                // IsSubclassOf is false for Glyph itself, so a container must report a strict
                // subclass rather than typeof(Glyph).
                Contract.Ensures(Contract.Result<Type>().IsSubclassOf(typeof(Glyph)));
                throw new System.NotSupportedException();
            }
        }

        public string GlyphTypeName
        {
            get
            {
                Contract.Ensures(GlyphRules.TypeNameIsValid(Contract.Result<string>()));
                throw new System.NotSupportedException();
            }
        }

        public bool ValueIsAllowed(string value)
        {
            // Only general validity of the value is required here; whether this particular
            // container accepts it is the question the method answers.
            Contract.Requires(GlyphRules.ValueIsValid(value));
            throw new System.NotSupportedException();
        }

        public Glyph GetGlyph(string value)
        {
            Contract.Requires(GlyphRules.ValueIsValid(value));
            Contract.Ensures(Contract.Result<Glyph>() != null);
            // The types must match exactly, so a glyph whose class derives further from GlyphType
            // would break this postcondition.
            Contract.Ensures(Contract.Result<Glyph>().GetType() == GlyphType);
            Contract.Ensures(Contract.Result<Glyph>().TypeName == GlyphTypeName);
            throw new System.NotSupportedException();
        }

        public Glyph GetSingletonGlyph()
        {
            // Callers must check GlyphIsSingleton first; a container that is not a singleton may
            // not be asked for its single glyph.
            Contract.Requires(GlyphIsSingleton);
            Contract.Ensures(Contract.Result<Glyph>() != null);
            Contract.Ensures(Contract.Result<Glyph>().GetType() == GlyphType);
            Contract.Ensures(Contract.Result<Glyph>().TypeName == GlyphTypeName);
            throw new System.NotSupportedException();
        }

        #region IEnumerable

        public abstract IEnumerator GetEnumerator();

        #endregion

        /// <summary>
        /// Abstract because it carries no condition, yet GetSingletonGlyph's precondition reads it.
        /// </summary>
        public abstract bool GlyphIsSingleton { get; }

        public IList<string> GetAllowedGlyphValues()
        {
            // Only null is ruled out; an empty list satisfies the contract.
            Contract.Ensures(Contract.Result<IList<string>>() != null);
            throw new System.NotSupportedException();
        }
    }

    /// <summary>
    /// Repeats the typed GetGlyph and GetSingletonGlyph conditions for the generic interface, where
    /// the results are InternalGlyph.
    /// </summary>
    [System.Diagnostics.Contracts.ContractClassFor(typeof(IGlyphContainer<InternalGlyph>))]
    abstract class IGlyphContainer1Contract : IGlyphContainer<InternalGlyph>
    {
        private IGlyphContainer1Contract()
            : base()
        {
        }

        public InternalGlyph GetGlyph(string value)
        {
            Contract.Requires(GlyphRules.ValueIsValid(value));
            Contract.Ensures(Contract.Result<InternalGlyph>() != null);
            Contract.Ensures(Contract.Result<InternalGlyph>().GetType() == this.GlyphType);
            Contract.Ensures(Contract.Result<InternalGlyph>().TypeName == this.GlyphTypeName);
            throw new System.NotSupportedException();
        }

        public InternalGlyph GetSingletonGlyph()
        {
            Contract.Requires(GlyphIsSingleton);
            Contract.Ensures(Contract.Result<InternalGlyph>() != null);
            Contract.Ensures(Contract.Result<InternalGlyph>().GetType() == this.GlyphType);
            Contract.Ensures(Contract.Result<InternalGlyph>().TypeName == this.GlyphTypeName);
            throw new System.NotSupportedException();
        }

        #region IGlyphContainer Members

        /// <summary>
        /// The explicitly implemented non-generic members add no conditions of their own here.
        /// </summary>
        Glyph IGlyphContainer.GetGlyph(string value)
        {
            throw new System.NotSupportedException();
        }

        Glyph IGlyphContainer.GetSingletonGlyph()
        {
            throw new System.NotSupportedException();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            throw new System.NotSupportedException();
        }

        #endregion

        #region IEnumerable<InternalGlyph> Members

        System.Collections.Generic.IEnumerator<InternalGlyph> System.Collections.Generic.IEnumerable<InternalGlyph>.GetEnumerator()
        {
            throw new System.NotSupportedException();
        }

        #endregion


        public abstract bool GlyphIsSingleton { get; }

        #region IGlyphContainer<InternalGlyph> Members


        public abstract bool ValueIsAllowed(string value);

        #endregion

        #region IGlyphContainer<InternalGlyph> Members

        public abstract Type GlyphType { get; }

        #endregion

        #region IGlyphContainer<InternalGlyph> Members

        public abstract string GlyphTypeName { get; }

        #endregion

        #region IGlyphContainer<InternalGlyph> Members

        public abstract System.Collections.Generic.IList<string> GetAllowedGlyphValues();

        #endregion
    }
}
