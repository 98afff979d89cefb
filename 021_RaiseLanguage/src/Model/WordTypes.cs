/*
 * ThenWordType fixes its context to WordContext.Then. WordTypePool is a registry of WordType
 * instances that can be looked up by name, or by a primary and secondary glyph type plus a
 * context. A set of standard word types sits in static readonly fields, assigned only during type
 * initialization and shared by every pool, while each pool keeps its own WordTypeCollection.
 * Registration preconditions keep both the instance and its name unique inside one pool.
 */
namespace Raise.Language.Model
{
    using Raise.Language.Resources;
    using Raise.Language.RStates;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.Contracts;

    public sealed class ThenWordType: WordType
    {
        /// <summary>
        /// Sealed override returning a constant, so every ThenWordType reports WordContext.Then.
        /// </summary>
        protected override WordContext context
        {
            get { return WordContext.Then; }
        }
    }

    public sealed class WordTypePool: IWordTypePool
    {
        /// <summary>
        /// Static readonly fields are assigned only during type initialization, so these are the
        /// same objects in every pool that holds them.
        /// </summary>
        private static readonly IfWordType lookForNothingWordType,
            lookForObjectWordType, lookForBorderWordType, counterIncrementingWordType,
            counterBoundaryWordType, counterInitializedWordType, objectNearWordType,
            objectThereWordType, comeFromChainWordType;

        private static readonly ThenWordType moveWordType,
            moveTwiceWordType, moveAndIncrementWordType, moveAndGoToChainWordType, incrementCounterWordType,
            incrementCounterTwiceWordType, incrementAndMoveWordType, initializeCounterWordType, setCounterWordType,
            bypassObjectWordType, moveToObjectWordType, goToChainWordType;

        private static readonly ChainWordType chainNameWordType;
        /// <summary>
        /// Instance storage, so each pool has its own set of registered word types.
        /// </summary>
        private readonly WordTypeCollection wordTypes;

        static WordTypePool()
        { }

        /// <summary>
        /// The optional flag is false when omitted.
        /// </summary>
        public WordTypePool(bool registerDefaultWordTypes = false)
        { }

        [Pure]
        public bool ContainsWordType(WordType wordType)
        {
            return default(bool);
        }

        public void RegisterWordType(WordType wordType)
        {
            Contract.Requires<ArgumentNullException>(wordType != null);
            // Both the instance and its name must be new to this pool: registering the same object
            // twice, or a different object under a name already present, throws ArgumentException.
            Contract.Requires<ArgumentException>(!this.ContainsWordType(wordType) && !this.ContainsName(wordType.Name));
        }

        public void UnregisterWordType(WordType wordType)
        {
            Contract.Requires<ArgumentNullException>(wordType != null);
            // The reverse of registration: the instance must be present and its name known,
            // otherwise ArgumentException.
            Contract.Requires<ArgumentException>(this.ContainsWordType(wordType) && this.ContainsName(wordType.Name));
        }

        public bool TryRegisterWordType(WordType wordType)
        {
            // Unlike RegisterWordType, a null argument is a plain contract failure rather than
            // ArgumentNullException, and duplicates are not among its preconditions.
            Contract.Requires(wordType != null);
            return default(bool);
        }

        public bool RegisterDefaultWordTypes()
        {
            return default(bool);
        }

        [Pure]
        public bool ContainsName(string wordTypeName)
        {
            return default(bool);
        }

        public WordType GetWordType(string wordTypeName)
        {
            return default(WordType);
        }

        /// <summary>
        /// A second lookup path keyed on two glyph types and a context rather than on a name.
        /// </summary>
        public WordType GetWordType(
            Type primaryGlyphType, Type secondaryGlyphType, WordContext context)
        { 
            return default(WordType);
        }

        public IList<string> GetAllowedWordTypeNames()
        {
            return default(IList<string>);
        }

        public IEnumerator<WordType> GetEnumerator()
        {
            return default(IEnumerator<WordType>);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return default(IEnumerator);
        }
    }
}
