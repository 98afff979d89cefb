using System;
using System.ComponentModel;
using System.Diagnostics.Contracts;

using Raise.Language.RStates.Internal;

namespace Raise.Language.RStates
{
	/// <summary>
	/// Represents a collection of <see cref="Raise.Language.RStates.RState" />s managed by <see cref="Raise.Language.Model.WordType" />s.
	/// </summary>
	public
	sealed class RStateContext :
		IEquatable<RStateContext>,
		IRStateMutableContextState
	{
		/// <summary>
		/// All reads and writes go through this mutable state; it is created here and never
		/// replaced.
		/// </summary>
		private readonly RStateMutableContextState currentState;
		/// <summary>
		/// Cached read-only snapshot, built lazily and dropped on any property change, so
		/// AsReadOnly reuses one object until the state changes.
		/// </summary>
		private IRStateContextState currentStateReadOnly;

		/// <summary>
		/// Initializes a new instance of the <see cref="RStateContext" /> class.
		/// </summary>
		public
		RStateContext()
		{
			currentState = new RStateMutableContextState();
			// Must be hooked up in every constructor, or changes would leave a stale snapshot in
			// the cache.
			registerStateChangedHandler();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RStateContext" /> class
		/// using the specified <see cref="IRStateContextState" />.
		/// </summary>
		public
		RStateContext(IRStateContextState state)
		{
			if (state == null)  throw new ArgumentNullException("state");
			Contract.EndContractBlock();

			currentState = new RStateMutableContextState(state);
			registerStateChangedHandler();
		}

		#region Events

		private
		void registerStateChangedHandler()
		{
			currentState.PropertyChanged += onCurrentStateChanged;
		}

		private
		void onCurrentStateChanged(Object sender, PropertyChangedEventArgs e)
		{
			currentStateReadOnly = null;
		}

		#endregion // Events

		#region Methods

		private
		IRStateContextState getCurrentStateReadOnly()
		{
			if (currentStateReadOnly == null)
			{
				// The current state is copied before being made read-only, so the snapshot keeps
				// its values after later writes.
				currentStateReadOnly = new RStateMutableContextState(currentState).AsReadOnly();
			}

			var retVal = currentStateReadOnly;
			return retVal;
		}

		#endregion // Methods

		// Object virtuals

		#region Public API

		#region Overrides

		/// <summary>
		/// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
		/// </summary>
		/// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
		/// <returns><c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.</returns>
		public override
		Boolean Equals(Object obj)
		{
			// Also equal to a bare IRStateContextState holding the same values, so equality here
			// is not symmetric with the other type's Equals.
			if (obj is RStateContext)
			{
				return Equals((RStateContext)obj);
			}
			else
			{
				if (obj is IRStateContextState)
				{
					return Equals((IRStateContextState)obj);
				}
			}

			return false;
		}

		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		/// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.</returns>
		public override
		Int32 GetHashCode()
		{
			// The hash comes from the mutable state, so it changes when any state property
			// changes; avoid mutating instances used as hash keys.
			return currentState.GetHashCode();
		}

		#endregion // Overrides

		#region Methods

		/// <summary>
		/// Returns a new <see cref="Raise.Language.RStates.RStateContext" /> instance that is a clone of this instance.
		/// </summary>
		/// <returns>A new <see cref="Raise.Language.RStates.RStateContext" /> instance that is a clone of this instance.</returns>
		[Pure]
		public
		RStateContext Clone()
		{
			Contract.Ensures(Contract.Result<RStateContext>() != null);

			// The constructor copies currentState into a new mutable state, so the clone and the
			// original change independently.
			var retVal = new RStateContext(currentState);
			return retVal;
		}

		#endregion // Methods

		#endregion // Public API

		#region Extensions

		/// <summary>
		/// Determines whether the specified <see cref="Raise.Language.RStates.RStateContext" /> object is equal to
		/// this <see cref="Raise.Language.RStates.RStateContext" /> instance.
		/// </summary>
		/// <param name="other">The <see cref="Raise.Language.RStates.RStateContext" /> object to compare with this instance.</param>
		/// <returns><c>true</c> if the specified <see cref="Raise.Language.RStates.RStateContext" /> instance is equal to this instance; otherwise, <c>false</c>.</returns>
		[Pure]
		public
		Boolean Equals(RStateContext other)
		{
			return (other == null ? false : currentState.Equals(other.currentState));
		}

		/// <summary>
		/// Determines whether the specified <see cref="Raise.Language.RStates.IRStateContextState" /> object is equal to
		/// this <see cref="Raise.Language.RStates.RStateContext" /> instance.
		/// </summary>
		/// <param name="other">The <see cref="Raise.Language.RStates.IRStateContextState" /> object to compare with this instance.</param>
		/// <returns><c>true</c> if the specified <see cref="Raise.Language.RStates.IRStateContextState" /> instance is equal to this instance; otherwise, <c>false</c>.</returns>
		[Pure]
		public
		Boolean Equals(IRStateContextState other)
		{
			return (other == null ? false : currentState.Equals(other));
		}

		#endregion // Extensions

		#region INotifyPropertyChanged interface

		#region Public API

		/// <summary>
		/// Handlers are attached straight to the inner state, so subscribers receive the inner
		/// state as sender, not this context.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged
		{
			add			{ currentState.PropertyChanged += value; }
			remove		{ currentState.PropertyChanged -= value; }
		}

		#endregion // Public API

		#endregion // INotifyPropertyChanged interface

		#region IRStateContextState interface

		#region Public API

		#region Properties

		/// <summary>
		/// Gets or sets the value of <see cref="Raise.Language.RStates.CounterState" />.
		/// </summary>
		/// <value>The value of <see cref="Raise.Language.RStates.CounterState" />.</value>
		public
		CounterState CounterState
		{
			get
			{
				Contract.Ensures(Contract.Result<CounterState>() != null);

				var retVal = currentState.CounterState;
				return retVal;
			}
			set
			{
				Contract.Requires(value != null);
 
				currentState.CounterState = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of <see cref="Raise.Language.RStates.CounterValue" />.
		/// </summary>
		/// <value>The value of <see cref="Raise.Language.RStates.CounterValue" />.</value>
		public
		CounterValue CounterValue
		{
			get
			{
				Contract.Ensures(Contract.Result<CounterValue>() != null);

				var retVal = currentState.CounterValue;
				return retVal;
			}
			set
			{
				Contract.Requires(value != null);
 
				currentState.CounterValue = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of <see cref="Raise.Language.RStates.CounterInitializedState" />.
		/// </summary>
		/// <value>The value of <see cref="Raise.Language.RStates.CounterInitializedState" />.</value>
		public
		CounterInitializedState CounterInitializedState
		{
			get
			{
				Contract.Ensures(Contract.Result<CounterInitializedState>() != null);

				var retVal = currentState.CounterInitializedState;
				return retVal;
			}
			set
			{
				Contract.Requires(value != null);
 
				currentState.CounterInitializedState = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of <see cref="Raise.Language.RStates.CurrentChain" />.
		/// </summary>
		/// <value>The value of <see cref="Raise.Language.RStates.CurrentChain" />.</value>
		public
		CurrentChain CurrentChain
		{
			get
			{
				Contract.Ensures(Contract.Result<CurrentChain>() != null);

				var retVal = currentState.CurrentChain;
				return retVal;
			}
			set
			{
				Contract.Requires(value != null);
 
				currentState.CurrentChain = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of <see cref="Raise.Language.RStates.PreviousChain" />.
		/// </summary>
		/// <value>The value of <see cref="Raise.Language.RStates.PreviousChain" />.</value>
		public
		PreviousChain PreviousChain
		{
			get
			{
				Contract.Ensures(Contract.Result<PreviousChain>() != null);

				var retVal = currentState.PreviousChain;
				return retVal;
			}
			set
			{
				Contract.Requires(value != null);
 
				currentState.PreviousChain = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of <see cref="Raise.Language.RStates.ObjectPosition" />.
		/// </summary>
		/// <value>The value of <see cref="Raise.Language.RStates.ObjectPosition" />.</value>
		public
		ObjectPosition ObjectPosition
		{
			get
			{
				Contract.Ensures(Contract.Result<ObjectPosition>() != null);

				var retVal = currentState.ObjectPosition;
				return retVal;
			}
			set
			{
				Contract.Requires(value != null);
 
				currentState.ObjectPosition = value;
			}
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Returns a new instance of <see cref="Raise.Language.RStates.IRStateContextState" /> that
		/// is a read-only representation of this <see cref="Raise.Language.RStates.RStateContext" /> instance.
		/// </summary>
		/// <returns>A new instance of <see cref="Raise.Language.RStates.IRStateContextState" /> that
		/// is a read-only representation of this <see cref="Raise.Language.RStates.RStateContext" /> instance.</returns>
		public
		IRStateContextState AsReadOnly()
		{
			Contract.Ensures(Contract.Result<IRStateContextState>() != null);

			var retVal = getCurrentStateReadOnly();
			return retVal;
		}

		#endregion // Methods

		#endregion // Public API

		#endregion // IRStateContextState interface

		#region Contract

		[ContractInvariantMethod]
		private
		void objectInvariant()
		{
			Contract.Invariant(this.currentState != null);
		}

		#endregion // Contract
	}
}
