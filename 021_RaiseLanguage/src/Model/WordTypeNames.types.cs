/*
 * Word type names held as string constants. Each value comes from nameof, so it equals the
 * constant's own identifier. For example, Move holds "Move" and ChainName holds "ChainName".
 * Renaming a constant therefore also changes the string it stores.
 */
namespace Raise.Language.Model
{
    public static class WordTypeNames
    {
        /// <summary>
        /// Because these are compile-time constants, they can be used as switch case labels and as
        /// attribute arguments.
        /// </summary>
        public const string LookForNothing = nameof(LookForNothing);
        public const string LookForObject = nameof(LookForObject);
        public const string LookForBorder = nameof(LookForBorder);
        public const string CounterIncrementing = nameof(CounterIncrementing);
        public const string CounterBoundary = nameof(CounterBoundary);
        public const string CounterInitialized = nameof(CounterInitialized);
        public const string ObjectNear = nameof(ObjectNear);
        public const string ObjectThere = nameof(ObjectThere);
        public const string ComeFromChain = nameof(ComeFromChain);
        public const string Move = nameof(Move);
        public const string MoveTwice = nameof(MoveTwice);
        public const string MoveAndIncrement = nameof(MoveAndIncrement);
        public const string MoveAndGoToChain = nameof(MoveAndGoToChain);
        public const string IncrementCounter = nameof(IncrementCounter);
        public const string IncrementCounterTwice = nameof(IncrementCounterTwice);
        public const string IncrementAndMove = nameof(IncrementAndMove);
        public const string InitializeCounter = nameof(InitializeCounter);
        public const string SetCounter = nameof(SetCounter);
        public const string BypassObject = nameof(BypassObject);
        public const string MoveToObject = nameof(MoveToObject);
        public const string GoToChain = nameof(GoToChain);
        public const string ChainName = nameof(ChainName);
    }
}
