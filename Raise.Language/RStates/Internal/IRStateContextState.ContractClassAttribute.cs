/*
 * Requires every read-only context state to expose non-null counter, chain and object-position
 * parts, and to hand out a non-null view from AsReadOnly. Equals is left abstract and carries no
 * conditions.
 */
namespace Raise.Language.RStates.Internal
{
    using Raise.Language.Model;
    using System;
    using System.Diagnostics.Contracts;

    [System.Diagnostics.Contracts.ContractClassFor(typeof(IRStateContextState))]
    abstract class IRStateContextStateContract : IRStateContextState
    {
        private IRStateContextStateContract()
            : base()
        {
        }

        /// <summary>
        /// All six getters make the same promise, so callers may read any part of the state without
        /// a null check.
        /// </summary>
        public CounterState CounterState
        {
            get
            {
                Contract.Ensures(Contract.Result<CounterState>() != null);
                throw new System.NotSupportedException();
            }
        }

        public CounterValue CounterValue
        {
            get
            {
                Contract.Ensures(Contract.Result<CounterValue>() != null);
                throw new System.NotSupportedException();
            }
        }

        public CounterInitializedState CounterInitializedState
        {
            get
            {
                Contract.Ensures(Contract.Result<CounterInitializedState>() != null);
                throw new System.NotSupportedException();
            }
        }

        public CurrentChain CurrentChain
        {
            get
            {
                Contract.Ensures(Contract.Result<CurrentChain>() != null);
                throw new System.NotSupportedException();
            }
        }

        public PreviousChain PreviousChain
        {
            get
            {
                Contract.Ensures(Contract.Result<PreviousChain>() != null);
                throw new System.NotSupportedException();
            }
        }

        public ObjectPosition ObjectPosition
        {
            get
            {
                Contract.Ensures(Contract.Result<ObjectPosition>() != null);
                throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// Only a non-null result is promised; nothing here says whether it is a new object or this
        /// same one.
        /// </summary>
        public IRStateContextState AsReadOnly()
        {
            Contract.Ensures(Contract.Result<IRStateContextState>() != null);
            throw new System.NotSupportedException();
        }


        #region IEquatable<IRStateContextState> Members

        /// <summary>
        /// Abstract because the contract adds nothing to IEquatable; implementers decide what makes
        /// two states equal.
        /// </summary>
        public abstract bool Equals(IRStateContextState other);

        #endregion
    }
}
