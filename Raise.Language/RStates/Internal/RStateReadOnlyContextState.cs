using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace Raise.Language.RStates.Internal
{
    /// <summary>
    /// Read-only wrapper that forwards every property to the wrapped state and exposes no way to
    /// change it.
    /// </summary>
    [SuppressMessage(
        "Microsoft.Contracts",
        "CC1055:AdditionalContractInheritanceRequired",
        Justification = "Unused overrides suppressed in parent.")]
    [SuppressMessage(
        "Microsoft.Usage",
        "CA2214:DoNotCallOverridableMethodsInConstructors",
        MessageId = "System.Object.GetHashCode",
        Justification = "No method calls in constructors.")]
    [SuppressMessage(
        "Microsoft.Usage",
        "CA2214:DoNotCallOverridableMethodsInConstructors",
        MessageId = "System.Object.Equals(System.Object)",
        Justification = "No method calls in constructors.")]
    internal sealed class RStateReadOnlyContextState : IRStateContextState, IEquatable<IRStateContextState>
    {
        private readonly IRStateContextState contextState;

        /// <summary>
        /// Holds a reference to the given state instead of a copy, so changes made through the
        /// original are visible here.
        /// </summary>
        internal RStateReadOnlyContextState(IRStateContextState contextState)
        {
            Contract.Requires(contextState != null);

            this.contextState = contextState;
        }

        /// <summary>
        /// Gets the glyph that represents the RState entailed by the counter.
        /// </summary>
        public CounterState CounterState
        {
            get
            {
                Contract.Ensures(Contract.Result<CounterState>() != null);

                // Each getter reads through to the wrapped state on every call, so the result
                // reflects its current value.
                var result = this.contextState.CounterState;

                return result;
            }
        }

        /// <summary>
        /// Gets the counter glyph which represents the counter.
        /// </summary>
        public CounterValue CounterValue
        {
             get
             {
                 Contract.Ensures(Contract.Result<CounterValue>() != null);

                 var result = this.contextState.CounterValue;

                 return result;
             }
        }

        /// <summary>
        /// Gets the status object which indicates if the counter has been initialized.
        /// </summary>
        public CounterInitializedState CounterInitializedState
        {
            get
            {
                Contract.Ensures(Contract.Result<CounterInitializedState>() != null);

                var result = this.contextState.CounterInitializedState;

                return result;
            }
        }

        /// <summary>
        /// Gets the current selected chain state.
        /// </summary>
        public CurrentChain CurrentChain
        {
                get
                {
                    Contract.Ensures(Contract.Result<CurrentChain>() != null);

                    var result = this.contextState.CurrentChain;

                    return result;
                }
        }

        /// <summary>
        /// Gets the preceding selected chain state.
        /// </summary>
        public PreviousChain PreviousChain
        {
            get
            {
                Contract.Ensures(Contract.Result<PreviousChain>() != null);

                var result = this.contextState.PreviousChain;

                return result;
            }
        }

        /// <summary>
        /// Gets the object position.
        /// </summary>
        public ObjectPosition ObjectPosition
        {
            get
            {
                Contract.Ensures(Contract.Result<ObjectPosition>() != null);

                var result = this.contextState.ObjectPosition;

                return result;
            }
        }

        /// <summary>
        /// Converts the state to a read only state.
        /// </summary>
        /// <returns>Returns a readonly wrapper of this state.</returns>
        public IRStateContextState AsReadOnly()
        {
            Contract.Ensures(Contract.Result<IRStateContextState>() != null);

            // Already read-only, so this returns itself instead of wrapping again.
            var resultState = this;
            return resultState;
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the current System.Object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns>true if the specified object is equal to the current object; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            // Any IRStateContextState can be equal, including a writable state with the same
            // parts, not only another wrapper.
            var other = obj as IRStateContextState;
            var equals = other != null && this.Equals(other);
            return equals;
        }

        /// <summary>
        /// Determines whether the specified IRStateContextState is equal to the current IRStateContextState.
        /// </summary>
        /// <param name="other">The IRStateContextState to compare with the current IRStateContextState.</param>
        /// <returns>true if the specified IRStateContextState is equal to the current IRStateContextState; otherwise, false.</returns>
        [Pure]
        public bool Equals(IRStateContextState other)
        {
            // Equality is delegated to the shared helper so this wrapper and the state it wraps
            // compare equal in both directions.
            var equals = RStateContextStateHelper.Equals(this, other);
            return equals;
        }

        /// <summary>
        /// Serves as a hash function for a particular type. GetHashCode is suitable for use in hashing algorithms and data structures like a hash table.
        /// </summary>
        /// <returns>A hash code for the current IRStateContextState.</returns>
        public override int GetHashCode()
        {
            // Uses the same helper as Equals so equal states give equal hash codes.
            var hashCode = RStateContextStateHelper.GetHashCode(this);
            return hashCode;
        }

        [ContractInvariantMethod]
        private void ObjectInvariant()
        {
            Contract.Invariant(this.contextState != null);
        }
    }
}
