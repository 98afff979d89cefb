/*
 * Keeps glyph containers in two indexes, one keyed by glyph type and one keyed by glyph type name,
 * and hands out glyphs by asking the matching container. Registration goes through canRegister,
 * which refuses a container if the instance, its glyph type or its glyph type name is already
 * present. Every add and every remove touches both indexes together, so they stay in step. Each
 * lookup, whether by Type, by name string or by generic parameter, first checks that the type is
 * present and that the value follows the rules, throwing ArgumentException otherwise. It then
 * delegates to the container's GetGlyph or GetSingletonGlyph.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using Raise.Language.Rules;

namespace Raise.Language.Model
{
    /// <summary>
    /// Represents a pool where glyphs are stored in containers.
    /// </summary>
    public sealed class GlyphPool : IGlyphPool, IEnumerable<IGlyphContainer>
    {
        /// <summary>
        /// Index keyed by glyph type. Typed lookups, GlyphTypeCount and enumeration all read from
        /// it.
        /// </summary>
        private readonly GlyphContainerByTypeCollection glyphContainersByType;
        /// <summary>
        /// Index keyed by glyph type name. Name lookups and GetAllowedGlyphTypeNames read from it.
        /// </summary>
        private readonly GlyphContainerByStringCollection glyphContainersByTypeName;

        /// <summary>
        /// Creates a new instance of the GlyphPool class.
        /// </summary>
        /// <param name="registerDefaultContainers">True if the pool should register the default glyph containers on creation; otherwise false.</param>
        public GlyphPool(bool registerDefaultContainers = false)
        {
            this.glyphContainersByType = new GlyphContainerByTypeCollection();
            this.glyphContainersByTypeName = new GlyphContainerByStringCollection();
            // Runs only after both collections exist, because registration writes to both of them.
            if (registerDefaultContainers) {
                this.RegisterDefaultContainers();
            }
        }

        /// <summary>
        /// Writes to both indexes. Callers run canRegister first, so neither index receives a type
        /// or name that is already registered.
        /// </summary>
        private void addGlyphContainer(IGlyphContainer glyphContainer)
        {
            Contract.Requires(glyphContainer != null);
            this.glyphContainersByTypeName.Add(glyphContainer);
            this.glyphContainersByType.Add(glyphContainer);
        }

        /// <summary>
        /// Removes the container from both indexes, so canRegister will accept its type and name
        /// again later.
        /// </summary>
        private void removeGlyphContainer(IGlyphContainer glyphContainer)
        {
            Contract.Requires(glyphContainer != null);
            this.glyphContainersByType.Remove(glyphContainer);
            this.glyphContainersByTypeName.Remove(glyphContainer);
        }

        public int GlyphTypeCount
        {
            get
            {
                Contract.Ensures(Contract.Result<int>() >= 0);

                // Registration and removal always change both indexes together. The type index
                // count therefore equals the number of registered containers.
                return this.glyphContainersByType.Count;
            }
        }

        [Pure]
        public bool ContainsContainer(IGlyphContainer glyphContainer)
        {
            // The instance counts as registered if either index holds it.
            return
                this.glyphContainersByType.Contains(glyphContainer) ||
                this.glyphContainersByTypeName.Contains(glyphContainer);
        }

        /// <summary>
        /// A container can be registered if neither it, its glyph type nor its glyph type name is
        /// registered yet, so each type and each name maps to exactly one container.
        /// </summary>
        [Pure]
        private bool canRegister(IGlyphContainer glyphContainer)
        {
            return
                !this.ContainsContainer(glyphContainer) &&
                !this.ContainsType(glyphContainer.GlyphType) &&
                !this.ContainsTypeName(glyphContainer.GlyphTypeName);
        }

        /// <summary>
        /// Unlike the TryRegisterContainer overloads, this reports a null or conflicting container
        /// by throwing, not by returning false.
        /// </summary>
        public void RegisterContainer(IGlyphContainer glyphContainer)
        {
            var pass = glyphContainer != null;
            if (!pass) {
                throw new ArgumentNullException("glyphContainer");
            }

            pass = this.canRegister(glyphContainer);
            if (!pass) {
                throw new ArgumentException("glyphContainer");
            }
            Contract.EndContractBlock();

            this.addGlyphContainer(glyphContainer);
        }

        /// <summary>
        /// Returns false instead of throwing when registration is refused. The typeof(T) check runs
        /// before the factory is called, and the container the factory returns is then checked by
        /// canRegister like any other.
        /// </summary>
        public bool TryRegisterContainer<T>(Func<T> glyphContainerFactory) where T : IGlyphContainer
        {
            var pass = glyphContainerFactory != null;
            if (!pass) {
                throw new ArgumentNullException("glyphContainerFactory");
            }
            Contract.EndContractBlock();

            bool result;
            pass = !this.ContainsType(typeof(T));
            if (!pass) {
                result = false;
            }
            else {
                var glyphContainer = glyphContainerFactory();
                // The factory's result is assumed non-null for the static checker; a null result
                // fails in canRegister.
                Contract.Assume(glyphContainer != null);
                pass = this.canRegister(glyphContainer);
                if (!pass) {
                    result = false;
                }
                else {
                    this.addGlyphContainer(glyphContainer);
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Follows the same steps as the factory overload, but builds the container with its
        /// parameterless constructor.
        /// </summary>
        public bool TryRegisterContainer<T>() where T : IGlyphContainer, new()
        {
            bool result;
            var pass = !this.ContainsType(typeof(T));
            if (!pass) {
                result = false;
            }
            else {
                var glyphContainer = new T();
                pass = this.canRegister(glyphContainer);
                if (!pass) {
                    result = false;
                }
                else {
                    this.addGlyphContainer(glyphContainer);
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Throws ArgumentNullException for null and ArgumentException for an instance the pool
        /// does not report as held. Otherwise it removes the container from both indexes.
        /// </summary>
        public void UnregisterContainer(IGlyphContainer glyphContainer)
        {
            var pass = glyphContainer != null;
            if (!pass) {
                throw new ArgumentNullException("glyphContainer");
            }

            pass = this.ContainsContainer(glyphContainer);
            if (!pass) {
                throw new ArgumentException("glyphContainer");
            }
            Contract.EndContractBlock();

            this.removeGlyphContainer(glyphContainer);
        }

        /// <summary>
        /// Looks up the container keyed by the glyph class T itself. The value must pass the
        /// general GlyphRules check and also that container's ValueIsAllowed, in that order. The
        /// container's result is then cast to T.
        /// </summary>
        public T GetGlyph<T>(string value) where T : Glyph
        {
            var pass = this.ContainsType(typeof(T));
            if (!pass) {
                throw new ArgumentException("T");
            }

            pass =
                GlyphRules.ValueIsValid(value) &&
                this[typeof(T)].ValueIsAllowed(value);
            if (!pass) {
                throw new ArgumentException("value");
            }
            Contract.Ensures(Contract.Result<T>() != null);

            T glyph;
            glyph = (T)this.glyphContainersByType[typeof(T)].GetGlyph(value);
            return glyph;
        }

        /// <summary>
        /// Returns the container's singleton glyph cast to T. Unlike GetGlyph&lt;T&gt;, there is no
        /// value to validate, so only the presence of T is checked.
        /// </summary>
        public T GetSingletonGlyph<T>() where T : Glyph
        {
            var pass = this.ContainsType(typeof(T));
            if (!pass) {
                throw new ArgumentException("T");
            }
            Contract.Ensures(Contract.Result<T>() != null);

            T glyph;
            glyph = (T)this.glyphContainersByType[typeof(T)].GetSingletonGlyph();
            return glyph;
        }

        /// <summary>
        /// The cast assumes the container registered for glyph type T implements
        /// IGlyphContainer&lt;T&gt;.
        /// </summary>
        [Pure]
        public IGlyphContainer<T> GetContainer<T>() where T : Glyph
        {
            var pass = this.ContainsType(typeof(T));
            if (!pass) {
                throw new ArgumentException("T");
            }
            Contract.Ensures(Contract.Result<IGlyphContainer<T>>() != null);

            IGlyphContainer<T> container;
            container = (IGlyphContainer<T>)this.glyphContainersByType[typeof(T)];
            return container;
        }

        /// <summary>
        /// The non-short-circuit | attempts all six registrations even after one has succeeded. The
        /// result is true if at least one container was added. For example, if Direction is already
        /// present and the other five succeed, the result is still true. It is false only when all
        /// six are refused.
        /// </summary>
        public bool RegisterDefaultContainers()
        {
            bool result;
            result =
                this.TryRegisterContainer<DirectionGlyphContainer>() |
                this.TryRegisterContainer<NumberGlyphContainer>() |
                this.TryRegisterContainer<ChainGlyphContainer>() |
                this.TryRegisterContainer<ObjectGlyphContainer>() |
                this.TryRegisterContainer<ZeroGlyphContainer>() |
                this.TryRegisterContainer<CounterGlyphContainer>();
            return result;
        }

        /// <summary>
        /// Name-keyed indexer. The runtime check repeats the contract precondition and throws
        /// ArgumentException for an unknown name.
        /// </summary>
        public IGlyphContainer this[string glyphTypeName] {
            get {
                Contract.Requires(this.ContainsTypeName(glyphTypeName));
                Contract.Ensures(Contract.Result<IGlyphContainer>() != null);

                var deniedCondition = !this.ContainsTypeName(glyphTypeName);
                if (deniedCondition) {
                    throw new ArgumentException("glyphTypeName");
                }

                var result = this.glyphContainersByTypeName[glyphTypeName];
                return result;
            }
        }

        [Pure]
        public bool ContainsTypeName(string glyphTypeName)
        {
            return this.glyphContainersByTypeName.Contains(glyphTypeName);
        }

        /// <summary>
        /// The name is validated (format first, then presence) before the value. ValueIsAllowed is
        /// asked of the container found by that name, so the name must resolve first. Each failure
        /// throws ArgumentException naming the bad argument.
        /// </summary>
        public Glyph GetGlyph(string glyphTypeName, string value)
        {
            Contract.Requires(GlyphRules.TypeNameIsValid(glyphTypeName));
            Contract.Requires(GlyphRules.ValueIsValid(value));
            Contract.Requires(this.ContainsTypeName(glyphTypeName));
            Contract.Requires(this[glyphTypeName].ValueIsAllowed(value));
            Contract.Ensures(Contract.Result<Glyph>() != null);

            bool pass;
            Glyph glyph;
            pass =
                GlyphRules.TypeNameIsValid(glyphTypeName) &&
                this.ContainsTypeName(glyphTypeName);
            if (!pass) {
                throw new ArgumentException("glyphTypeName");
            }

            pass =
                GlyphRules.ValueIsValid(value) &&
                this[glyphTypeName].ValueIsAllowed(value);
            if (!pass) {
                throw new ArgumentException("value");
            }

            glyph = this.glyphContainersByTypeName[glyphTypeName].GetGlyph(value);

            return glyph;
        }

        /// <summary>
        /// Validates the name's format and presence, then returns that container's singleton glyph.
        /// </summary>
        public Glyph GetSingletonGlyph(string glyphTypeName)
        {
            Contract.Requires(GlyphRules.TypeNameIsValid(glyphTypeName));
            Contract.Requires(this.ContainsTypeName(glyphTypeName));
            Contract.Ensures(Contract.Result<Glyph>() != null);

            Glyph glyph;
            var pass =
                GlyphRules.TypeNameIsValid(glyphTypeName) &&
                this.ContainsTypeName(glyphTypeName);
            if (!pass) {
                throw new ArgumentException("glyphTypeName");
            }

            glyph = this.glyphContainersByTypeName[glyphTypeName].GetSingletonGlyph();

            return glyph;
        }

        /// <summary>
        /// Type-keyed indexer. Null throws ArgumentNullException and an unregistered type throws
        /// ArgumentException, both at runtime as well as by contract.
        /// </summary>
        public IGlyphContainer this[Type glyphType] {
            get {
                Contract.Requires(glyphType != null);
                Contract.Requires(this.ContainsType(glyphType));
                Contract.Ensures(Contract.Result<IGlyphContainer>() != null);

                if (glyphType == null) {
                    throw new ArgumentNullException("glyphType");
                }
                var deniedCondition = !this.ContainsType(glyphType);
                if (deniedCondition) {
                    throw new ArgumentException("glyphType");
                }

                var result = this.glyphContainersByType[glyphType];

                return result;
            }
        }

        [Pure]
        public bool ContainsType(Type glyphType)
        {
            return this.glyphContainersByType.Contains(glyphType);
        }

        /// <summary>
        /// Follows the order of the name overload: null check, then presence, then
        /// GlyphRules.ValueIsValid, then the container's ValueIsAllowed. The container is then
        /// asked for the glyph.
        /// </summary>
        public Glyph GetGlyph(Type glyphType, string value)
        {
            Contract.Requires(glyphType != null);
            Contract.Requires(GlyphRules.ValueIsValid(value));
            Contract.Requires(this.ContainsType(glyphType));
            Contract.Requires(this[glyphType].ValueIsAllowed(value));
            Contract.Ensures(Contract.Result<Glyph>() != null);

            bool pass;
            Glyph glyph;
            pass = glyphType != null;
            if (!pass) {
                throw new ArgumentNullException("glyphType");
            }

            pass = this.ContainsType(glyphType);
            if (!pass) {
                throw new ArgumentException("glyphType");
            }

            pass =
                GlyphRules.ValueIsValid(value) &&
                this[glyphType].ValueIsAllowed(value);
            if (!pass) {
                throw new ArgumentException("value");
            }

            glyph = this.glyphContainersByType[glyphType].GetGlyph(value);

            return glyph;
        }

        /// <summary>
        /// Returns the singleton glyph of the container registered for glyphType, after the null
        /// and presence checks.
        /// </summary>
        public Glyph GetSingletonGlyph(Type glyphType)
        {
            Contract.Requires(glyphType != null);
            Contract.Requires(this.ContainsType(glyphType));
            Contract.Ensures(Contract.Result<Glyph>() != null);

            Glyph glyph;
            var pass =
                glyphType != null;
            if (!pass) {
                throw new ArgumentNullException("glyphType");
            }

            pass = this.ContainsType(glyphType);
            if (!pass) {
                throw new ArgumentException("glyphType");
            }

            glyph = this.glyphContainersByType[glyphType].GetSingletonGlyph();

            return glyph;
        }

        /// <summary>
        /// ToArray copies the names into a fixed-size array. The returned list is a snapshot that
        /// later registrations do not change.
        /// </summary>
        public IList<string> GetAllowedGlyphTypeNames()
        {
            Contract.Ensures(Contract.Result<IList<string>>() != null);

            IList<string> result;
            result =
                this
                .glyphContainersByTypeName
                .Select(glyphContainer => glyphContainer.GlyphTypeName)
                .ToArray();
            return result;
        }

        /// <summary>
        /// Enumerates the containers held by the type index.
        /// </summary>
        public IEnumerator<IGlyphContainer> GetEnumerator()
        {
            Contract.Ensures(Contract.Result<IEnumerator<IGlyphContainer>>() != null);

            var resultingEnumerator = this.glyphContainersByType.GetEnumerator();
            Contract.Assume(resultingEnumerator != null);

            return resultingEnumerator;
        }

        /// <summary>
        /// The non-generic enumerator delegates to the generic one, so both yield the same
        /// sequence.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            Contract.Ensures(Contract.Result<IEnumerator>() != null);

            var resultingEnumerator = this.GetEnumerator();

            return resultingEnumerator;
        }

        /// <summary>
        /// Both indexes must exist and must hold no null container. The null checks in
        /// RegisterContainer and in the private add/remove helpers support this.
        /// </summary>
        [ContractInvariantMethod]
        private void ObjectInvariant()
        {
            Contract.Invariant(
                this.glyphContainersByType != null);
            Contract.Invariant(
                this.glyphContainersByTypeName != null);
            Contract.Invariant(
                Contract.ForAll(
                    this.glyphContainersByType,
                    container => container != null));
            Contract.Invariant(
                Contract.ForAll(
                    this.glyphContainersByTypeName,
                    container => container != null));
        }
    }
}
