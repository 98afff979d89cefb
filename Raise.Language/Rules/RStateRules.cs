using System;
using System.Diagnostics.Contracts;

using Raise.Language.RStates;

namespace Raise.Language.Rules
{
	/// <summary>
	/// Contains rules related to <see cref="RState" /> types and instances.
	/// </summary>
	public static
	class RStateRules
	{
		/// <summary>
		/// Returns whether or not the specified <see cref="RState" /> is valid.
		/// </summary>
		/// <param name="stateType">The <see cref="Type" /> object to check.</param>
		/// <returns><c>true</c> if the specified <see cref="Type" /> object is a valid <see cref="RState" /> type; otherwise, <c>false</c>.</returns>
		[Pure]
		public static
		Boolean TypeIsValid(Type stateType)
		{
			if (stateType == null)
			{
				return false;
			}

			// Only these six concrete types count as valid; subclasses of them fail because the
			// test is type equality, not assignability.
			return	stateType == typeof(CounterState) ||
					stateType == typeof(CounterValue) ||
					stateType == typeof(CounterInitializedState) ||
					stateType == typeof(CurrentChain) ||
					stateType == typeof(PreviousChain) ||
					stateType == typeof(ObjectPosition);
		}
	}
}
