using System;
using System.Diagnostics.Contracts;

using Raise.Language.Rules;

namespace Raise.Language.RStates
{
	public static class RStateMutableContextStateExtensions
	{
		#region Extension Methods

		/// <summary>
		/// Copies all states of the source context state to the destination context state.
		/// </summary>
		/// <param name="destContextState">The context state to be set.</param>
		/// <param name="sourceContextState">The context state whose states should be copied.</param>
		public static void Set(this IRStateMutableContextState destContextState, IRStateContextState sourceContextState)
		{
			Contract.Requires(destContextState != null);
			Contract.Requires(sourceContextState != null);

			// Copies all six states one by one; a new state kind needs a line here and in
			// SetValue.
			destContextState.CounterState = sourceContextState.CounterState;
			destContextState.CounterValue = sourceContextState.CounterValue;
			destContextState.CounterInitializedState = sourceContextState.CounterInitializedState;
			destContextState.CurrentChain = sourceContextState.CurrentChain;
			destContextState.PreviousChain = sourceContextState.PreviousChain;
			destContextState.ObjectPosition = sourceContextState.ObjectPosition;
		}

		/// <summary>
		/// Sets a specific value to the state.
		/// </summary>
		/// <typeparam name="T">A type of RState.</typeparam>
		/// <param name="state">The state to be set.</param>
		/// <param name="value">A value by which the operation should be performed.</param>
		/// <exception cref="T:System.ArgumentNullException">
		/// state is null
		/// -or-
		/// value is null
		/// </exception>
		/// <exception cref="T:System.ArgumentException">
		/// T has the invalid type.
		/// </exception>
		/// <exception cref="T:System.NotSupportedException">
		/// The RState type T is unsupported by this context state.
		/// </exception>
		public static void SetValue<T>(this IRStateMutableContextState state, T value)
		where T : RState
		{
			#region Contract

			if (state == null)
				throw new ArgumentNullException("state");
			if (value == null)
				throw new ArgumentNullException("value");
			// Rejects invalid RState types before dispatch; a valid type that has no branch below
			// still throws NotSupportedException.
			if (!RStateRules.TypeIsValid(typeof(T)))
				throw new ArgumentException(@"T");

			#endregion // Contract


			// Dispatches on the static type T, not on the runtime type of value, so a subclass
			// passed as its base type goes to the base type's property.
			if (typeof(T) == typeof(CounterState))
			{
				state.CounterState = (CounterState)(object)value;
			}
			else if (typeof(T) == typeof(CounterValue))
			{
				state.CounterValue = (CounterValue)(object)value;
			}
			else if (typeof(T) == typeof(CounterInitializedState))
			{
				state.CounterInitializedState = (CounterInitializedState)(object)value;
			}
			else if (typeof(T) == typeof(CurrentChain))
			{
				state.CurrentChain = (CurrentChain)(object)value;
			}
			else if (typeof(T) == typeof(PreviousChain))
			{
				state.PreviousChain = (PreviousChain)(object)value;
			}
			else if (typeof(T) == typeof(ObjectPosition))
			{
				state.ObjectPosition = (ObjectPosition)(object)value;
			}
			else
			{
				throw new NotSupportedException();
			}
		}

		#endregion // Extension Methods
	}
}
