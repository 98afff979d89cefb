/*
 * Holds six RState-typed pieces of interpreter context in a mutable form. An instance starts
 * either from each type's Default instance or from a copy of another context state. Every setter
 * goes through SetProperty, which stores the new object and raises PropertyChanged, carrying the
 * old and new values, only when the reference changes. Equality and hashing are both handed to
 * RStateContextStateHelper, so this class and any other IRStateContextState are compared by the
 * same shared rule. AsReadOnly hands this instance to a new RStateReadOnlyContextState.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.Contracts;

namespace Raise.Language.RStates.Internal
{
	internal sealed class RStateMutableContextState : IRStateMutableContextState
	{
		private CounterState counterState;
		private CounterValue counterValue;
		private CounterInitializedState counterInitializedState;
		private CurrentChain currentChain;
		private PreviousChain previousChain;
		private ObjectPosition objectPosition;

		internal RStateMutableContextState()
		{
			this.counterState = CounterState.Default;
			this.counterValue = CounterValue.Default;
			this.counterInitializedState = CounterInitializedState.Default;
			this.currentChain = CurrentChain.Default;
			this.previousChain = PreviousChain.Default;
			this.objectPosition = ObjectPosition.Default;
		}

		/// <summary>
		/// The six references are copied from the source without raising any event. Assigning a new
		/// object to one state afterwards does not change the other state's fields.
		/// </summary>
		internal RStateMutableContextState(IRStateContextState sourceContextState)
		{
			Contract.Requires(sourceContextState != null);

			this.counterState = sourceContextState.CounterState;
			this.counterValue = sourceContextState.CounterValue;
			this.counterInitializedState = sourceContextState.CounterInitializedState;
			this.currentChain = sourceContextState.CurrentChain;
			this.previousChain = sourceContextState.PreviousChain;
			this.objectPosition = sourceContextState.ObjectPosition;
		}

		[ContractInvariantMethod]
		private void ObjectInvariant()
		{
			Contract.Invariant(this.counterState != null);
			Contract.Invariant(this.counterValue != null);
			Contract.Invariant(this.counterInitializedState != null);
			Contract.Invariant(this.currentChain != null);
			Contract.Invariant(this.previousChain != null);
			Contract.Invariant(this.objectPosition != null);
		}

		/// <summary>
		/// Stores the new value and raises PropertyChanged, only when the value changes.
		/// </summary>
		private void SetProperty<T>(ref T value, T newValue, string propertyName)
			where T : RState
		{
			Contract.Requires(value != null);
			Contract.Requires(newValue != null);
			Contract.Requires(propertyName != null);

			// This is a reference comparison, not Equals. Setting a distinct object that equals
			// the current one still counts as a change and raises the event.
			if (!ReferenceEquals(value, newValue))
			{
				// The old object is kept so that the event arguments carry both sides of the
				// change.
				var previousValue = value;
				value = newValue;

				// The handler is read into a local first, so a subscriber removed between the null
				// check and the call cannot leave a null delegate to invoke.
				var handler = this.PropertyChanged;
				if (handler != null)
				{
					handler(this, new RStateContextEventArgs(previousValue, newValue, propertyName));
				}
			}
		}

		public override bool Equals(object obj)
		{
			// Any object that is not an IRStateContextState, including null, is unequal.
			var other = obj as IRStateContextState;
			return other != null && this.Equals(other);
		}

		public override int GetHashCode()
		{
			// This uses the same helper as Equals(IRStateContextState), so hashing and equality
			// are decided by one shared piece of code.
			return RStateContextStateHelper.GetHashCode(this);
		}

		[Pure]
		public bool Equals(IRStateContextState other)
		{
			return RStateContextStateHelper.Equals(this, other);
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public CounterState CounterState
		{
			get { return this.counterState; }
			set { SetProperty(ref this.counterState, value, "CounterState"); }
		}

		public CounterValue CounterValue
		{
			get { return this.counterValue; }
			set { SetProperty(ref this.counterValue, value, "CounterValue"); }
		}

		public CounterInitializedState CounterInitializedState
		{
			get { return this.counterInitializedState; }
			set { SetProperty(ref this.counterInitializedState, value, "CounterInitializedState"); }
		}

		public CurrentChain CurrentChain
		{
			get { return this.currentChain; }
			set { SetProperty(ref this.currentChain, value, "CurrentChain"); }
		}

		public PreviousChain PreviousChain
		{
			get { return this.previousChain; }
			set { SetProperty(ref this.previousChain, value, "PreviousChain"); }
		}

		public ObjectPosition ObjectPosition
		{
			get { return this.objectPosition; }
			set { SetProperty(ref this.objectPosition, value, "ObjectPosition"); }
		}

		public IRStateContextState AsReadOnly()
		{
			Contract.Ensures(Contract.Result<IRStateContextState>() != null);

			return new RStateReadOnlyContextState(this);
		}
	}
}
