/*
 * A KeyedCollection of chain states indexed by a string key, plus CurrentChain, which keeps such a
 * collection for its own instances. CurrentChain has only a private constructor that accepts valid
 * chain names. Its collection is a static readonly field, so one set of CurrentChain objects is
 * shared across the process. The nested enumerable type holds a reference to a collection and
 * implements IEnumerable<T> over it.
 */
namespace Raise.Language.RStates.Internal
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics.Contracts;

    /// <summary>
    /// Constraining T to ChainContainerState lets the same collection type serve both CurrentChain
    /// and PreviousChain.
    /// </summary>
    internal sealed class ChainContainerStateCollection<T>: KeyedCollection<string, T>
        where T: ChainContainerState
    {
        /// <summary>
        /// Two states yielding the same key make Add throw ArgumentException, so keys must be
        /// unique per collection.
        /// </summary>
        protected override string GetKeyForItem(T item)
        {
            return default(string);
        }

        private sealed class enumerable : IEnumerable<T>
        {
            private readonly ChainContainerStateCollection<T> container;

            public enumerable(ChainContainerStateCollection<T> container)
            { }

            public IEnumerator<T> GetEnumerator()
            {
                return default(IEnumerator<T>);
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return default(IEnumerator);
            }
        }
    }
}

namespace Raise.Language.RStates
{
    using Raise.Language.RStates.Internal;
    using Raise.Language.Rules;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.Contracts;

    public sealed class CurrentChain : ChainContainerState
    {
        /// <summary>
        /// Static readonly, so it is assigned once during type initialization and shared by all
        /// code.
        /// </summary>
        private static readonly ChainContainerStateCollection<CurrentChain> chainStates;

        private CurrentChain(string name): base(name)
        {
            // Repeats the base precondition, so a bad name is reported at this constructor too.
            Contract.Requires(ChainRules.NameIsValid(name));
        }

        static CurrentChain()
        { }

        protected override bool isDefault
        {
            get { return default(bool); }
        }
    }
}
