/*
 * A public context holding the six-slot state; it implements the mutable context interface and
 * IEquatable<RStateContext>. It owns a private RStateMutableContextState that the invariant keeps
 * non-null, and a second field for a read-only view supplied by getCurrentStateReadOnly. A private
 * handler with the PropertyChangedEventHandler signature sits beside registerStateChangedHandler.
 * A context can be built with no arguments or from an existing state, which must not be null.
 */
namespace Raise.Language.RStates
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.Contracts;
    using Raise.Language.RStates.Internal;

    public sealed class RStateContext: IEquatable<RStateContext>, IRStateMutableContextState
    {
        /// <summary>
        /// Readonly reference, so the context keeps the same inner state object for its whole
        /// lifetime; any change must be made inside that object.
        /// </summary>
        private readonly RStateMutableContextState currentState;
        /// <summary>
        /// Not readonly, unlike currentState, so the view can be assigned after construction.
        /// </summary>
        private IRStateContextState currentStateReadOnly;

        public RStateContext()
        { }

        public RStateContext(IRStateContextState state)
        {
            // A null state throws ArgumentNullException.
            Contract.Requires<ArgumentNullException>(state != null);
        }

        [ContractInvariantMethod]
        private void ObjectInvariant()
        {
            Contract.Invariant(this.currentState != null);
        }

        private void registerStateChangedHandler()
        { }

        /// <summary>
        /// Has the PropertyChangedEventHandler signature, so it can be attached to the inner
        /// state's PropertyChanged event.
        /// </summary>
        private void onCurrentStateChanged(object sender, PropertyChangedEventArgs e)
        { }

        private IRStateContextState getCurrentStateReadOnly()
        {
            return default(IRStateContextState);
        }

        public override bool Equals(object obj)
        {
            return default(bool);
        }

        public override int GetHashCode()
        {
            return default(int);
        }

        [Pure]
        public bool Equals(RStateContext other)
        {
            return default(bool);
        }

        /// <summary>
        /// Accepts any IRStateContextState, not only another RStateContext.
        /// </summary>
        [Pure]
        public bool Equals(IRStateContextState other)
        {
            return default(bool);
        }

        public CounterState CounterState 
        {
            get { return default(CounterState); }
            set { }
        }

        public CounterValue CounterValue
        {
            get { return default(CounterValue); }
            set { }
        }

        public CounterInitializedState CounterInitializedState
        {
            get { return default(CounterInitializedState); }
            set { }
        }

        public CurrentChain CurrentChain
        {
            get { return default(CurrentChain); }
            set { }
        }

        public PreviousChain PreviousChain
        {
            get { return default(PreviousChain); }
            set { }
        }

        public ObjectPosition ObjectPosition
        {
            get { return default(ObjectPosition); }
            set { }
        }

        public event PropertyChangedEventHandler PropertyChanged
        { 
            add { }
            remove { }
        }

        public IRStateContextState AsReadOnly()
        {
            return default(IRStateContextState);
        }
    }
}
