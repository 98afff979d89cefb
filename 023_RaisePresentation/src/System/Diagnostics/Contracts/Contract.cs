/*
 * Supplies the contract calls used elsewhere as empty methods: the check methods ignore their
 * condition and messages and just return, so a false condition throws nothing, Result gives the
 * type's default, and OldValue hands back its argument.
 */
using System.Diagnostics.Contracts;

namespace System.Diagnostics.Contracts
{
    /// <summary>
    /// Contains static methods for specifying invariants, preconditions, and postconditions.
    /// </summary>
    internal sealed class Contract
    {
        public static void Requires(bool condition, String userSuppliedString = null, String sourceText = null)
        {
        }

        public static void Requires<TException>(bool condition, String userSuppliedString = null, String sourceText = null)
        {
        }

        public static void Ensures(bool condition, String userSuppliedString = null, String sourceText = null)
        {
        }

        public static void Invariant(bool condition, string userSuppliedString = null, string sourceText = null)
        {
        }

        /// <summary>
        /// For Double this yields 0, and for any reference type null.
        /// </summary>
        public static T Result<T>()
        {
            return default(T);
        }

        public static T OldValue<T>(T value)
        {
            return value;
        }
    }
}
