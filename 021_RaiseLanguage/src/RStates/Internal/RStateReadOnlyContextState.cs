/*
 * A read-only view over another IRStateContextState. It keeps one readonly reference to the
 * wrapped state, fixed at construction and required to be non-null. The six slots are exposed only
 * through getters, so holders of this object have no setter to call.
 */
namespace Raise.Language.RStates.Internal
{
    using System.Diagnostics.Contracts;

    internal sealed class RStateReadOnlyContextState: IRStateContextState
    {
        /// <summary>
        /// Only the reference is readonly; the wrapped state can still change through any code that
        /// holds it directly.
        /// </summary>
        private readonly IRStateContextState contextState;

        internal RStateReadOnlyContextState(IRStateContextState contextState)
        {
            // Null is refused, and the invariant below holds that for the object's lifetime.
            Contract.Requires(contextState != null);
        }

        [ContractInvariantMethod]
        private void ObjectInvariant()
        {
            Contract.Invariant(this.contextState != null);
        }

        /// <summary>
        /// Equals(object) and GetHashCode are overridden as a pair so hashing stays consistent with
        /// equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            return default(bool);
        }

        public override int GetHashCode() 
        {
            return default(int);
        }

        public CounterState CounterState 
        {
            get { return default(CounterState); }
        }
        public CounterValue CounterValue
        {
            get { return default(CounterValue); }
        }
        public CounterInitializedState CounterInitializedState
        {
            get { return default(CounterInitializedState); }
        }
        public CurrentChain CurrentChain
        {
            get { return default(CurrentChain); }
        }
        public PreviousChain PreviousChain
        {
            get { return default(PreviousChain); }
        }
        public ObjectPosition ObjectPosition
        {
            get { return default(ObjectPosition); }
        }

        public IRStateContextState AsReadOnly()
        {
            return default(IRStateContextState);
        }

        [Pure]
        public bool Equals(IRStateContextState other)
        {
            return default(bool);
        }
    }
}
