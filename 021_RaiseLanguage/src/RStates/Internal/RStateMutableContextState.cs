/*
 * The changeable form of the six-slot context state, plus helpers for comparing and setting
 * states. RStateMutableContextState keeps each RState in a private field and declares through its
 * invariant that none may be null. SetProperty takes a field by reference together with a new
 * value and a property name. PropertyChanged has hand-written add and remove accessors over a
 * private delegate field. RStateContextStateHelper offers static Equals and GetHashCode for any
 * IRStateContextState. The public extensions take a single RState of a type that
 * RStateRules.TypeIsValid accepts, or a destination and a source state.
 */
namespace Raise.Language.RStates.Internal
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.Contracts;
    using Raise.Language.Rules;
    using Raise.Language.RStates;

    internal sealed class RStateMutableContextState: IRStateMutableContextState
    {
        private CounterState counterState;
        private CounterValue counterValue;
        private CounterInitializedState counterInitializedState;
        private CurrentChain currentChain;
        private PreviousChain previousChain;
        private ObjectPosition objectPosition;
        /// <summary>
        /// Backing delegate for the custom PropertyChanged accessors.
        /// </summary>
        private PropertyChangedEventHandler propertyChanged;

        internal RStateMutableContextState(IRStateContextState sourceContextState)
        {
            // The source state must be non-null.
            Contract.Requires(sourceContextState != null);
        }

        /// <summary>
        /// Second constructor, taking no source state.
        /// </summary>
        internal RStateMutableContextState()
        { }

        [ContractInvariantMethod]
        private void ObjectInvariant()
        {
            // None of the six slots may be null, and Code Contracts checks this on exit from
            // public methods, so each setter must leave its field non-null.
            Contract.Invariant(this.counterState != null);
            Contract.Invariant(this.counterValue != null);
            Contract.Invariant(this.counterInitializedState != null);
            Contract.Invariant(this.currentChain != null);
            Contract.Invariant(this.previousChain != null);
            Contract.Invariant(this.objectPosition != null);
        }

        /// <summary>
        /// Generic over RState so one routine serves all six typed slots; the ref parameter lets it
        /// replace the caller's field directly.
        /// </summary>
        private void SetProperty<T>(ref T value, T newValue, string propertyName)
            where T: RState
        {
            // All three arguments must be non-null; value is the current field, which the
            // invariant already keeps non-null.
            Contract.Requires(value != null);
            Contract.Requires(newValue != null);
            Contract.Requires(propertyName != null);
        }

        public override bool Equals(object obj)
        {
            return default(bool);
        }

        /// <summary>
        /// Overridden together with Equals(object) so that equal states hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return default(int);
        }

        [Pure]
        public bool Equals(IRStateContextState other)
        {
            return default(bool);
        }

        /// <summary>
        /// Custom add and remove accessors sit in front of the private propertyChanged field.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { }
            remove { }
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

        public IRStateContextState AsReadOnly()
        {
            return default(IRStateContextState);
        }
    }

    /// <summary>
    /// Both parameters are typed as IRStateContextState, so any pair of implementations can be
    /// compared or hashed here.
    /// </summary>
    internal static class RStateContextStateHelper
    {
        public static bool Equals(IRStateContextState state, IRStateContextState other)
        {
            return default(bool);
        }

        public static int GetHashCode(IRStateContextState state)
        {
            return default(int);
        }
    }
}

namespace Raise.Language.RStates
{
    using System;
    using System.Diagnostics.Contracts;
    using Raise.Language.Rules;
    using Raise.Language.RStates.Internal;

    public static class RStateMutableContextStateExtensions
    {   
        /// <summary>
        /// T is inferred from the argument's static type, so the type check below sees that type
        /// rather than the runtime one; passing a CounterValue variable, for example, makes T
        /// CounterValue.
        /// </summary>
        public static void SetValue<T>(this IRStateMutableContextState state, T value)
            where T: RState
        {
            Contract.Requires<ArgumentNullException>(state != null);
            Contract.Requires<ArgumentNullException>(value != null);
            // The double negation reduces to requiring that RStateRules.TypeIsValid(typeof(T)) be
            // true; otherwise ArgumentException is thrown.
            Contract.Requires<ArgumentException>(!(!RStateRules.TypeIsValid(typeof(T))));
        }
    
        public static void Set(this IRStateMutableContextState destContextState,
            IRStateContextState sourceContextState)
        {
            // Plain Requires, so a null destination or source is a contract failure, not
            // ArgumentNullException as in SetValue.
            Contract.Requires(destContextState != null);
            Contract.Requires(sourceContextState != null);
        }
    }
}
