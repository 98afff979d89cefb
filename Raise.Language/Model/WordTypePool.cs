/*
 * Keeps the set of word types a program may use and answers lookups by name or by glyph pair and
 * context. Each pool owns its own collection. The built-in IF, THEN and CHAIN word types are
 * static instances, created once and shared by every pool that registers them. Registration
 * rejects a word type whose instance or name is already present, so names stay unique within a
 * pool. Lookup by glyphs matches context, primary and secondary glyph types exactly, which lets IF
 * and THEN words built from the same glyphs coexist.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using Raise.Language.RStates;
using Raise.Language.Rules;

namespace Raise.Language.Model
{
	/// <summary>
	/// Represents a collection of <see cref="Raise.Language.Model.WordType"/> instances.
	/// </summary>
	/// <remarks>
	/// The <see cref="Raise.Language.Model.WordTypePool"/> instance is
	/// responsible for maintaining a collection of <see cref="Raise.Language.Model.WordType"/>
	/// instances. It also makes sure that no duplicate word types exists in the
	/// collection, as well as provides commonly used operations like lookup for
	/// specific word types from a given glyph combination and context.
	/// </remarks>
	public sealed class WordTypePool : IWordTypePool, IEnumerable<WordType>
	{
		#region Fields

		/// <summary>
		/// Holds the registered word types; it is queried both by instance and by name string, and
		/// the invariant below requires every entry to be non-null.
		/// </summary>
		private readonly WordTypeCollection wordTypes;

		#region Default word types

		// IF

		private static readonly IfWordType lookForNothingWordType;
		private static readonly IfWordType lookForObjectWordType;
		private static readonly IfWordType lookForBorderWordType;
		private static readonly IfWordType counterIncrementingWordType;
		private static readonly IfWordType counterBoundaryWordType;
		private static readonly IfWordType counterInitializedWordType;
		private static readonly IfWordType objectNearWordType;
		private static readonly IfWordType objectThereWordType;
		private static readonly IfWordType comeFromChainWordType;

		// THEN

		private static readonly ThenWordType moveWordType;
		private static readonly ThenWordType moveTwiceWordType;
		private static readonly ThenWordType moveAndIncrementWordType;
		private static readonly ThenWordType moveAndGoToChainWordType;
		private static readonly ThenWordType incrementCounterWordType;
		private static readonly ThenWordType incrementCounterTwiceWordType;
		private static readonly ThenWordType incrementAndMoveWordType;
		private static readonly ThenWordType initializeCounterWordType;
		private static readonly ThenWordType setCounterWordType;
		private static readonly ThenWordType bypassObjectWordType;
		private static readonly ThenWordType moveToObjectWordType;
		private static readonly ThenWordType goToChainWordType;

		// CHAIN

		private static readonly ChainWordType chainNameWordType;

		#endregion // Default word types

		#endregion // Fields

		#region Constructor

		/// <summary>
		/// Builds the defaults once per process. Each entry names its trigger glyph types and the
		/// RState types it may alter. Glyph order matters: MoveAndIncrement takes Direction then
		/// Counter, while IncrementAndMove takes Counter then Direction, so different lookups find
		/// them.
		/// </summary>
		static
		WordTypePool()
		{
			// IF

			lookForNothingWordType			= new IfWordType(WordTypeNames.LookForNothing, typeof(DirectionGlyph), null, new[] { typeof(ObjectPosition) }, 10);
			lookForObjectWordType			= new IfWordType(WordTypeNames.LookForObject, typeof(DirectionGlyph), typeof(ObjectGlyph), new[] { typeof(ObjectPosition) }, 20);
			lookForBorderWordType			= new IfWordType(WordTypeNames.LookForBorder, typeof(DirectionGlyph), typeof(ZeroGlyph), null, 30);
			counterIncrementingWordType		= new IfWordType(WordTypeNames.CounterIncrementing, typeof(CounterGlyph), null, null, 60);
			counterBoundaryWordType			= new IfWordType(WordTypeNames.CounterBoundary, typeof(CounterGlyph), typeof(NumberGlyph), new[] { typeof(CounterState), typeof(CounterValue) }, 70);
			counterInitializedWordType		= new IfWordType(WordTypeNames.CounterInitialized, typeof(CounterGlyph), typeof(ZeroGlyph), null, 80);
			objectNearWordType				= new IfWordType(WordTypeNames.ObjectNear, typeof(ObjectGlyph), null, null, 40);
			// ObjectThere shares the Object then Direction glyph pair with BypassObject below;
			// only the IF or THEN context separates them in GetWordType.
			objectThereWordType				= new IfWordType(WordTypeNames.ObjectThere, typeof(ObjectGlyph), typeof(DirectionGlyph), null, 50);
			// ComeFromChain and GoToChain both take a lone ChainGlyph, so context is the only
			// thing telling them apart in a glyph lookup.
			comeFromChainWordType			= new IfWordType(WordTypeNames.ComeFromChain, typeof(ChainGlyph), null, null, 90);

			// THEN

			moveWordType					= new ThenWordType(WordTypeNames.Move, typeof(DirectionGlyph), null, new[] { typeof(ObjectPosition) });
			moveTwiceWordType				= new ThenWordType(WordTypeNames.MoveTwice, typeof(DirectionGlyph), typeof(DirectionGlyph), new[] { typeof(ObjectPosition) });
			moveAndIncrementWordType		= new ThenWordType(WordTypeNames.MoveAndIncrement, typeof(DirectionGlyph), typeof(CounterGlyph), new[] { typeof(ObjectPosition), typeof(CounterValue) });
			moveAndGoToChainWordType		= new ThenWordType(WordTypeNames.MoveAndGoToChain, typeof(DirectionGlyph), typeof(ChainGlyph), new[] { typeof(PreviousChain), typeof(CurrentChain), typeof(CounterState), typeof(CounterValue), typeof(ObjectPosition) });
			incrementCounterWordType		= new ThenWordType(WordTypeNames.IncrementCounter, typeof(CounterGlyph), null, new[] { typeof(CounterValue) });
			incrementCounterTwiceWordType	= new ThenWordType(WordTypeNames.IncrementCounterTwice, typeof(CounterGlyph), typeof(CounterGlyph), new[] { typeof(CounterValue) });
			incrementAndMoveWordType		= new ThenWordType(WordTypeNames.IncrementAndMove, typeof(CounterGlyph), typeof(DirectionGlyph), new[] { typeof(CounterValue), typeof(ObjectPosition) });
			initializeCounterWordType		= new ThenWordType(WordTypeNames.InitializeCounter, typeof(CounterGlyph), typeof(ZeroGlyph), new[] { typeof(CounterState), typeof(CounterValue), typeof(CounterInitializedState) });
			setCounterWordType				= new ThenWordType(WordTypeNames.SetCounter, typeof(CounterGlyph), typeof(NumberGlyph), new[] { typeof(CounterValue) });
			bypassObjectWordType			= new ThenWordType(WordTypeNames.BypassObject, typeof(ObjectGlyph), typeof(DirectionGlyph), new[] { typeof(ObjectPosition) });
			// Uses the same Direction plus Object pair as LookForObject, distinguished only by its
			// THEN context.
			moveToObjectWordType			= new ThenWordType(WordTypeNames.MoveToObject, typeof(DirectionGlyph), typeof(ObjectGlyph), new[] { typeof(ObjectPosition) });
			goToChainWordType				= new ThenWordType(WordTypeNames.GoToChain, typeof(ChainGlyph), null, new[] { typeof(PreviousChain), typeof(CurrentChain), typeof(CounterState), typeof(CounterValue), typeof(ObjectPosition) });

			// CHAIN

			chainNameWordType				= new ChainWordType(WordTypeNames.ChainName, typeof(ChainGlyph));
		}

		/// <summary>
		/// With the default argument the pool starts empty. Passing true registers the shared
		/// built-in types, which can only happen after the collection exists.
		/// </summary>
		public
		WordTypePool(bool registerDefaultWordTypes = false)
		{
			wordTypes = new WordTypeCollection();

			if (registerDefaultWordTypes)
			{
				RegisterDefaultWordTypes();
			}
		}

		#endregion // Constructor

		#region IWordTypesPool Members

		#region Properties

		#region WordTypeCount

		public Int32 WordTypeCount
		{
			get
			{
				Contract.Ensures(Contract.Result<Int32>() >= 0);

				return wordTypes.Count;
			}
		}

		#endregion // WordTypeCount

		#endregion // Properties

		#region Methods

		#region ContainsWordType

		[Pure]
		public
		Boolean ContainsWordType(WordType wordType)
		{
			return wordTypes.Contains(wordType);
		}

		#endregion // ContainsWordType

		#region RegisterWordTypes

		/// <summary>
		/// Throws ArgumentException when the same instance, or any word type with the same name, is
		/// already registered, so two distinct objects sharing a name cannot both be added.
		/// </summary>
		public
		void RegisterWordType(WordType wordType)
		{
			if (wordType == null)  throw new ArgumentNullException("wordType");
			if (ContainsWordType(wordType) || ContainsName(wordType.Name))  throw new ArgumentException("wordType");
			Contract.EndContractBlock();

			wordTypes.Add(wordType);
		}

		#endregion // RegisterWordTypes

		#region UnregisterWordType

		/// <summary>
		/// Both the instance and its name must be present, so a different object that merely shares
		/// a registered name is rejected with ArgumentException.
		/// </summary>
		public
		void UnregisterWordType(WordType wordType)
		{
			if (wordType == null)  throw new ArgumentNullException("wordType");
			if (!ContainsWordType(wordType) || !ContainsName(wordType.Name))  throw new ArgumentException("wordType");
			Contract.EndContractBlock();

			wordTypes.Remove(wordType);
		}

		#endregion // UnregisterWordType

		#region TryRegisterWordType

		/// <summary>
		/// Applies the same duplicate checks as RegisterWordType but reports a clash by returning
		/// false instead of throwing. RegisterDefaultWordTypes relies on this to tolerate repeated
		/// calls.
		/// </summary>
		public
		Boolean TryRegisterWordType(WordType wordType)
		{
			Contract.Requires(wordType != null);

			if (ContainsWordType(wordType) || ContainsName(wordType.Name))
			{
				return false;
			}
			else
			{
				wordTypes.Add(wordType);
				return true;
			}
		}

		#endregion // TryRegisterWordType

		#region RegisterDefaultWordTypes

		public
		Boolean RegisterDefaultWordTypes()
		{
			// Non-short-circuit | makes every default be attempted even after one succeeds, and
			// the result is true if at least one was newly added. For example, on a pool built
			// with true a second call adds nothing and returns false. A default whose name a
			// custom type already holds is skipped without error.
			return	TryRegisterWordType(lookForNothingWordType)			|
					TryRegisterWordType(lookForObjectWordType)			|
					TryRegisterWordType(lookForBorderWordType)			|
					TryRegisterWordType(counterIncrementingWordType)	|
					TryRegisterWordType(counterBoundaryWordType)		|
					TryRegisterWordType(counterInitializedWordType)		|
					TryRegisterWordType(objectNearWordType)				|
					TryRegisterWordType(objectThereWordType)			|
					TryRegisterWordType(comeFromChainWordType)			|
					TryRegisterWordType(moveWordType)					|
					TryRegisterWordType(moveTwiceWordType)				|
					TryRegisterWordType(moveAndIncrementWordType)		|
					TryRegisterWordType(moveAndGoToChainWordType)		|
					TryRegisterWordType(incrementCounterWordType)		|
					TryRegisterWordType(incrementCounterTwiceWordType)	|
					TryRegisterWordType(incrementAndMoveWordType)		|
					TryRegisterWordType(initializeCounterWordType)		|
					TryRegisterWordType(setCounterWordType)				|
					TryRegisterWordType(bypassObjectWordType)			|
					TryRegisterWordType(moveToObjectWordType)			|
					TryRegisterWordType(goToChainWordType)				|
					TryRegisterWordType(chainNameWordType);
		}

		#endregion // RegisterDefaultWordTypes

		#region ContainsName

		[Pure]
		public
		Boolean ContainsName(String wordTypeName)
		{
			return wordTypes.Contains(wordTypeName);
		}

		#endregion // ContainsName

		#region GetWordType

		/// <summary>
		/// Checks the name in code as well as by contract, so an invalid or unregistered name
		/// throws ArgumentException before it reaches the indexer.
		/// </summary>
		public
		WordType GetWordType(String wordTypeName)
		{
			Contract.Requires(WordTypeRules.NameIsValid(wordTypeName));
			Contract.Requires(ContainsName(wordTypeName));
			Contract.Ensures(Contract.Result<WordType>() != null);

			if (!WordTypeRules.NameIsValid(wordTypeName) || !ContainsName(wordTypeName))
			{
				throw new ArgumentException("wordTypeName");
			}

			var retVal = wordTypes[wordTypeName];
			return retVal;
		}

		public
		WordType GetWordType(Type primaryGlyphType, Type secondaryGlyphType, WordContext context)
		{
			Contract.Requires(primaryGlyphType != null && primaryGlyphType.IsSubclassOf(typeof(Glyph)));
			Contract.Requires(secondaryGlyphType == null || secondaryGlyphType.IsSubclassOf(typeof(Glyph)));

			if (primaryGlyphType == null)
			{
				throw new ArgumentNullException("primaryGlyphType");
			}
			if (!primaryGlyphType.IsSubclassOf(typeof(Glyph)))
			{
				throw new ArgumentException("primaryGlyphType");
			}
			if (secondaryGlyphType != null && !secondaryGlyphType.IsSubclassOf(typeof(Glyph)))
			{
				throw new ArgumentException("secondaryGlyphType");
			}

			// Returns the first match in collection order, or null when none exists. Types are
			// compared with ==, so a subclass does not match its base, and a null secondary
			// matches only word types registered without one. Example: DirectionGlyph, null and If
			// find LookForNothing, while the same glyphs with Then find Move.
			return wordTypes.FirstOrDefault(wordType =>
					wordType.Context == context &&
					wordType.PrimaryGlyphType == primaryGlyphType &&
					wordType.SecondaryGlyphType == secondaryGlyphType);
		}

		#endregion // GetWordType

		#region GetAllowedWordTypeNames

		public
		IList<String> GetAllowedWordTypeNames()
		{
			Contract.Ensures(Contract.Result<IList<String>>() != null);

			// Copies the names into a new array, so the result is a snapshot that later
			// registrations do not change, and, being fixed-size, it rejects Add and Remove.
			var retVal = wordTypes.Select(wordType => wordType.Name).ToArray();
			return retVal;
		}

		#endregion // GetAllowedWordTypeNames

		#endregion // Methods

		#region IEnumerable<WordType> Members

		#region GetEnumerator

		public
		IEnumerator<WordType> GetEnumerator()
		{
			// Returns the live collection's enumerator rather than a copy, so callers see the
			// registered instances themselves.
			var retVal = wordTypes.GetEnumerator();
			return retVal;
		}

		#endregion // GetEnumerator

		#endregion // IEnumerable<WordType> Members

		#endregion // IWordTypesPool Members

		#region IEnumerable Members

		#region GetEnumerator

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			var retVal = GetEnumerator();
			return retVal;
		}

		#endregion // GetEnumerator

		#endregion // IEnumerable Members

		#region Contract

		[ContractInvariantMethod]
		private
		void objectInvariant()
		{
			Contract.Invariant(wordTypes != null);
			// The lookups dereference each entry's Context, glyph types and Name, so no stored
			// word type may be null.
			Contract.Invariant(Contract.ForAll(this.wordTypes, word => word != null));
		}

		#endregion // Contract
	}
}
