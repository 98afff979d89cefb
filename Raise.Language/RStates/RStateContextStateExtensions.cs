namespace Raise.Language.RStates
{
	using System;
	using System.Diagnostics.Contracts;
	using Raise.Language.Rules;

	/// <summary>
	/// Maps a requested RState type to the matching property of the context state.
	/// </summary>
	public static class RStateContextStateExtensions
	{
		/// <summary>
		/// Gets the current value of a specified type of <see cref="RState"/>
		/// of a <see cref="IRStateContextState"/>.
		/// </summary>
		/// <typeparam name="T">
		/// The type of <see cref="RState"/> to get the value of.
		/// </typeparam>
		public static T GetValue<T>( this IRStateContextState state )
			where T : RState
		{
			if ( state == null ) { throw new ArgumentNullException( "state" ); }
			// Type arguments that pass this check but have no branch below raise
			// NotSupportedException.
			if ( !RStateRules.TypeIsValid( typeof( T ) ) ) { throw new ArgumentException( "T" ); }
			Contract.Ensures( Contract.Result<T>() != null );

			T result;
			// The cast through RState is needed because T cannot be converted directly from a
			// concrete state type.
			if ( typeof( T ) == typeof( CounterState ) ) { result = (T)(RState)state.CounterState; }
			else if ( typeof( T ) == typeof( CounterValue ) ) { result = (T)(RState)state.CounterValue; }
			else if ( typeof( T ) == typeof( CounterInitializedState ) ) { result = (T)(RState)state.CounterInitializedState; }
			else if ( typeof( T ) == typeof( CurrentChain ) ) { result = (T)(RState)state.CurrentChain; }
			else if ( typeof( T ) == typeof( PreviousChain ) ) { result = (T)(RState)state.PreviousChain; }
			else if ( typeof( T ) == typeof( ObjectPosition ) ) { result = (T)(RState)state.ObjectPosition; }
			else { throw new NotSupportedException(); }

			return result;
		}
	}
}
