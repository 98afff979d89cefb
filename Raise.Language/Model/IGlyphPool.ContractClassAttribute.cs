/*
 * Declares the conditions every IGlyphPool implementation must keep. A pool looks up glyph
 * containers either by type name or by System.Type, and its GetGlyph and GetSingletonGlyph methods
 * are keyed the same two ways. Callers must first confirm the key with ContainsTypeName or
 * ContainsType. For GetGlyph they must also confirm, through the indexed container's
 * ValueIsAllowed, that the value is accepted. Every result is promised to be non-null.
 */
namespace Raise.Language.Model
{
    using System.Collections.Generic;
    using System.Diagnostics.Contracts;
    using Raise.Language.Rules;

    [System.Diagnostics.Contracts.ContractClassFor(typeof(IGlyphPool))]
    abstract class IGlyphPoolContract : IGlyphPool
    {
        private IGlyphPoolContract()
            : base()
        {
        }

        #region Type name item

        /// <summary>
        /// Abstract because it carries no conditions, yet the string indexer and both name-keyed
        /// methods call it in their preconditions.
        /// </summary>
        public abstract bool ContainsTypeName(string glyphTypeName);

        public IGlyphContainer this[string glyphTypeName]
        {
            get
            {
                Contract.Requires(this.ContainsTypeName(glyphTypeName));
                Contract.Ensures(Contract.Result<IGlyphContainer>() != null);
                throw new System.NotSupportedException();
            }
        }

        public Glyph GetGlyph(string glyphTypeName, string value)
        {
            Contract.Requires(GlyphRules.TypeNameIsValid(glyphTypeName));
            Contract.Requires(GlyphRules.ValueIsValid(value));
            Contract.Requires(this.ContainsTypeName(glyphTypeName));
            // This goes through the indexer, so it depends on the ContainsTypeName precondition
            // just above holding first; the conditions are listed in the order they need.
            Contract.Requires(this[glyphTypeName].ValueIsAllowed(value));
            Contract.Ensures(Contract.Result<Glyph>() != null);
            throw new System.NotSupportedException();
        }

        public Glyph GetSingletonGlyph(string glyphTypeName)
        {
            Contract.Requires(GlyphRules.TypeNameIsValid(glyphTypeName));
            // Unlike the container's own GetSingletonGlyph, nothing here requires the container
            // for this name to be a singleton.
            Contract.Requires(this.ContainsTypeName(glyphTypeName));
            Contract.Ensures(Contract.Result<Glyph>() != null);
            throw new System.NotSupportedException();
        }

        #endregion

        #region Type item

        public IGlyphContainer this[System.Type glyphType]
        {
            get
            {
                Contract.Requires(glyphType != null);
                Contract.Requires(this.ContainsType(glyphType));
                Contract.Ensures(Contract.Result<IGlyphContainer>() != null);
                throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// It has a body but no condition, so implementers may return whatever they judge right,
        /// even though the Type-keyed members rely on it.
        /// </summary>
        public bool ContainsType(System.Type glyphType)
        {
            throw new System.NotSupportedException();
        }


        public Glyph GetGlyph(System.Type glyphType, string value)
        {
            Contract.Requires(glyphType != null);
            Contract.Requires(GlyphRules.ValueIsValid(value));
            Contract.Requires(this.ContainsType(glyphType));
            Contract.Requires(this[glyphType].ValueIsAllowed(value));
            Contract.Ensures(Contract.Result<Glyph>() != null);
            throw new System.NotSupportedException();
        }

        public Glyph GetSingletonGlyph(System.Type glyphType)
        {
            Contract.Requires(glyphType != null);
            Contract.Requires(this.ContainsType(glyphType));
            Contract.Ensures(Contract.Result<Glyph>() != null);
            throw new System.NotSupportedException();
        }
        
        #endregion

        public IList<string> GetAllowedGlyphTypeNames()
        {
            // Null is ruled out, but an empty list is not.
            Contract.Ensures(Contract.Result<IList<string>>() != null);
            throw new System.NotSupportedException();
        }

    }
}
