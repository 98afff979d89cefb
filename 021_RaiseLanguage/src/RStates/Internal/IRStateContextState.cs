/*
 * Code Contracts classes for the read-only and mutable context-state interfaces. A context state
 * is six RState slots: counter state, counter value, counter-initialized state, current chain,
 * previous chain and object position. The read-only contract adds no conditions. The mutable one
 * requires every setter value to be non-null, and the rewriter applies that check to every class
 * that implements the mutable interface.
 */
namespace Raise.Language.RStates.Internal
{
    using System.ComponentModel;
    using System.Diagnostics.Contracts;

    [ContractClassFor(typeof(IRStateContextState))]
    internal abstract class IRStateContextStateContract: IRStateContextState
    {
        /// <summary>
        /// Private constructor; the class exists only for the rewriter to read its contracts.
        /// </summary>
        private IRStateContextStateContract()
        { }

        public abstract CounterState CounterState { get; }
        public abstract CounterValue CounterValue { get; }
        public abstract CounterInitializedState CounterInitializedState { get; }
        public abstract CurrentChain CurrentChain { get; }
        public abstract PreviousChain PreviousChain { get; }
        public abstract ObjectPosition ObjectPosition { get; }

        /// <summary>
        /// Abstract members satisfy the interface without adding any conditions.
        /// </summary>
        public abstract IRStateContextState AsReadOnly();
        public abstract bool Equals(IRStateContextState other);
    }

    [ContractClassFor(typeof(IRStateMutableContextState))]
    internal abstract class IRStateMutableContextStateContract: IRStateMutableContextState
    {
        private IRStateMutableContextStateContract()
        { }

        public CounterState CounterState 
        {
            get { return default(CounterState); }
            // Null is refused here and in each of the other five setters; the getters carry no
            // postcondition.
            set { Contract.Requires(value != null); }
        }

        public CounterValue CounterValue 
        {
            get { return default(CounterValue); }
            set { Contract.Requires(value != null); }
        }

        public CounterInitializedState CounterInitializedState 
        {
            get { return default(CounterInitializedState); }
            set { Contract.Requires(value != null); }
        }

        public CurrentChain CurrentChain 
        {
            get { return default(CurrentChain); }
            set { Contract.Requires(value != null); }
        }

        public PreviousChain PreviousChain 
        {
            get { return default(PreviousChain); }
            set { Contract.Requires(value != null); }
        }

        public ObjectPosition ObjectPosition 
        {
            get { return default(ObjectPosition); }
            set { Contract.Requires(value != null); }
        }

        public abstract IRStateContextState AsReadOnly();
        public abstract bool Equals(IRStateContextState other);

        /// <summary>
        /// Declared abstract to satisfy the interface; no contract is attached to the event.
        /// </summary>
        public abstract event PropertyChangedEventHandler PropertyChanged;
    }
}
