using System.Diagnostics.CodeAnalysis;

namespace Raise.Language.RStates.Internal
{
    /// <summary>
    /// Helper class that provides implementation of Equals and GetHashCode according to interface declarations.
    /// </summary>
    internal static class RStateContextStateHelper
    {
        /// <summary>
        /// Determines whether the specified IRStateContextState is equal to the current IRStateContextState.
        /// </summary>
        /// <param name="state">The IRStateContextState to compare with the current IRStateContextState.</param>
        /// <param name="other">The IRStateContextState to compare with the current IRStateContextState.</param>
        /// <returns>true if the specified IRStateContextState is equal to the current IRStateContextState; otherwise, false.</returns>
        [SuppressMessage(
            "Microsoft.Contracts",
            "CC1049:UnusedInPurityAnnotatedCode",
            Justification = "Generator cannot track assignment as of v1.9.7.")]
        public static bool Equals(IRStateContextState state, IRStateContextState other)
        {
            // Each part is compared with ==, which is reference equality unless the part types
            // overload it, so two states are equal only when they share the same part objects. If
            // either side is null, the states are equal only when both are null.
            var equality =
                other != null && state != null ?
                    state.CounterState == other.CounterState &&
                    state.CounterValue == other.CounterValue &&
                    state.CounterInitializedState == other.CounterInitializedState &&
                    state.CurrentChain == other.CurrentChain &&
                    state.PreviousChain == other.PreviousChain &&
                    state.ObjectPosition == other.ObjectPosition :
                    object.ReferenceEquals(state, other);
            return equality;
        }

        /// <summary>
        /// Serves as a hash function for a particular type. GetHashCode is suitable for use in hashing algorithms and data structures like a hash table.
        /// </summary>
        /// <param name="state">The state.</param>
        /// <returns>A hash code for the current IRStateContextState.</returns>
        [SuppressMessage(
            "Microsoft.Contracts",
            "CC1049:UnusedInPurityAnnotatedCode",
            Justification = "Equals is pure according to inheritance.")]
        public static int GetHashCode(IRStateContextState state)
        {
            // XOR of the part hashes; a null state hashes to 0. Equal states share part objects,
            // so they produce the same value. Because XOR is order-insensitive, swapping two parts
            // leaves the hash unchanged.
            var hashCode = state == null ? 0 :
                state.CounterState.GetHashCode() ^
                state.CounterValue.GetHashCode() ^
                state.CounterInitializedState.GetHashCode() ^
                state.CurrentChain.GetHashCode() ^
                state.PreviousChain.GetHashCode() ^
                state.ObjectPosition.GetHashCode();
            return hashCode;
        }
    }
}
