/*
 * Abstract RState carrying a chain name, the base of both CurrentChain and PreviousChain. Its
 * constructor and its object invariant both demand that the name pass ChainRules.NameIsValid. A
 * null name, or one the pattern check rejects, is therefore a contract failure.
 */
namespace Raise.Language.RStates.Internal
{
    using System;
    using System.Diagnostics.Contracts;
    using Raise.Language.Rules;

    public abstract class ChainContainerState: RState, IEquatable<ChainContainerState>
    {
        private readonly string name;

        protected ChainContainerState(string name)
        {
            // ChainRules.NameIsValid rejects null and any name the pattern does not match.
            Contract.Requires(ChainRules.NameIsValid(name));
        }

        [ContractInvariantMethod]
        private void ObjectInvariant()
        {
            Contract.Invariant(ChainRules.NameIsValid(this.name));
        }

        public override bool Equals(object obj)
        {
            return default(bool);
        }

        public override int GetHashCode()
        {
            return default(int);
        }

        /// <summary>
        /// Overrides the RState comparison hook so chain states can take part in RState equality.
        /// </summary>
        protected override bool equals(RState other)
        {
            return default(bool);
        }

        [Pure]
        public bool Equals(ChainContainerState other)
        {
            return default(bool);
        }
    }
}
