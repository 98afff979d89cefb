/*
 * Holds the word type names as string constants, each equal to its identifier. Callers such as
 * CreateChainWord pass these constants to a word fabric or word type pool instead of writing the
 * strings by hand, so a renamed word type needs changing only here.
 */
namespace Raise.Language.Model
{
    public static class WordTypeNames
    {
        public const string LookForNothing = "LookForNothing";

        public const string LookForObject = "LookForObject";

        public const string LookForBorder = "LookForBorder";

        public const string CounterIncrementing = "CounterIncrementing";

        public const string CounterBoundary = "CounterBoundary";

        public const string CounterInitialized = "CounterInitialized";

        public const string ObjectNear = "ObjectNear";

        public const string ObjectThere = "ObjectThere";

        public const string ComeFromChain = "ComeFromChain";

        public const string Move = "Move";

        public const string MoveTwice = "MoveTwice";

        public const string MoveAndIncrement = "MoveAndIncrement";

        public const string MoveAndGoToChain = "MoveAndGoToChain";

        public const string IncrementCounter = "IncrementCounter";

        public const string IncrementCounterTwice = "IncrementCounterTwice";

        public const string IncrementAndMove = "IncrementAndMove";

        public const string InitializeCounter = "InitializeCounter";

        public const string SetCounter = "SetCounter";

        public const string BypassObject = "BypassObject";

        public const string MoveToObject = "MoveToObject";

        public const string GoToChain = "GoToChain";

        /// <summary>
        /// CreateChainWord uses this as the word type of every chain word it makes. The chain's own
        /// name goes in as the glyph value, not as the type name.
        /// </summary>
        public const string ChainName = "ChainName";
    }
}
