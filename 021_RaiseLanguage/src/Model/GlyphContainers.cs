/*
 * Concrete glyph containers, one sealed subclass of GlyphContainer<T> per glyph type, each adding
 * only a GlyphTypeName override. Two KeyedCollection types index IGlyphContainer instances, one by
 * a string key taken from each container and one by a Type key. The two abstract ContractClassFor
 * classes carry Code Contracts for the generic and non-generic container interfaces. Their private
 * constructors mean no instance is ever made; the rewriter copies their preconditions into every
 * implementation of those interfaces.
 */
namespace Raise.Language.Model
{
    using System;
    using System.Collections.ObjectModel;
    using System.Diagnostics.Contracts;
    using Raise.Language.Rules;

    /// <summary>
    /// Like its sibling containers below, it adds nothing but the GlyphTypeName override; storage
    /// and lookup come from the base class.
    /// </summary>
    internal sealed class ChainGlyphContainer : GlyphContainer<ChainGlyph>
    {
        public override string GlyphTypeName
        {
            get { return default(string); }
        }
    }

    internal sealed class CounterGlyphContainer : GlyphContainer<CounterGlyph>
    {
        public override string GlyphTypeName
        {
            get { return default(string); }
        }
    }

    internal sealed class DirectionGlyphContainer : GlyphContainer<DirectionGlyph>
    {
        public override string GlyphTypeName
        {
            get { return default(string); }
        }
    }

    /// <summary>
    /// Two containers yielding the same string key make Add throw ArgumentException, so keys from
    /// GetKeyForItem must be unique within one collection.
    /// </summary>
    internal sealed class GlyphContainerByStringCollection : KeyedCollection<string, IGlyphContainer>
    {
        protected override string GetKeyForItem(IGlyphContainer item)
        {
            return default(string);
        }
    }

    /// <summary>
    /// Holds no preconditions of its own; its explicit bodies and abstract members exist only so
    /// the class fulfils the generic interface.
    /// </summary>
    [ContractClassFor(typeof(IGlyphContainer<InternalGlyph>))]
    internal abstract class IGlyphContainer1Contract : IGlyphContainer<InternalGlyph>
    {
        /// <summary>
        /// Private constructor: the class is read by the contract rewriter for its conditions, and
        /// no code may create it.
        /// </summary>
        private IGlyphContainer1Contract()
        { }

        Glyph IGlyphContainer.GetGlyph(string value)
        {
            return default(Glyph);
        }

        Glyph IGlyphContainer.GetSingletonGlyph()
        {
            return default(Glyph);
        }

        System.Collections.Generic.IEnumerator<InternalGlyph> System.Collections.Generic.IEnumerable<InternalGlyph>.GetEnumerator()
        {
            return default(System.Collections.Generic.IEnumerator<InternalGlyph>);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return default(System.Collections.IEnumerator);
        }

        public abstract bool ValueIsAllowed(string value);
        public abstract System.Collections.Generic.IList<string> GetAllowedGlyphValues();
        public abstract bool GlyphIsSingleton { get; }
        public abstract System.Type GlyphType { get; }
        public abstract string GlyphTypeName { get; }
    }

    [ContractClassFor(typeof(IGlyphContainer))]
    internal abstract class IGlyphContainerContract : IGlyphContainer
    {
        private IGlyphContainerContract()
        { }

        public bool ValueIsAllowed(string value)
        {
            // Every ValueIsAllowed implementation inherits this precondition: a value that fails
            // GlyphRules.ValueIsValid is a contract failure, so callers must check validity before
            // asking whether a container allows it.
            Contract.Requires(GlyphRules.ValueIsValid(value));
            return default(bool);
        }

        public abstract bool GlyphIsSingleton { get; }

        public abstract System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Indexes containers by Type; as with the string-keyed collection, a duplicate key makes Add
    /// throw ArgumentException.
    /// </summary>
    internal sealed class GlyphContainerByTypeCollection : KeyedCollection<Type, IGlyphContainer>
    {
        protected override Type GetKeyForItem(IGlyphContainer item)
        {
            return default(Type);
        }
    }

    internal sealed class NumberGlyphContainer : GlyphContainer<NumberGlyph>
    {
        public override string GlyphTypeName
        {
            get { return default(string); }
        }
    }

    internal sealed class ObjectGlyphContainer : GlyphContainer<ObjectGlyph>
    {
        public override string GlyphTypeName
        {
            get { return default(string); }
        }
    }

    internal sealed class ZeroGlyphContainer : GlyphContainer<ZeroGlyph>
    {
        public override string GlyphTypeName
        {
            get { return default(string); }
        }
    }
}
