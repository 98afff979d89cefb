/*
 * Defines Requires, Requires<TException>, Invariant and Ensures with empty bodies. Contract calls
 * in this assembly therefore compile and return without checking the condition or throwing.
 */
namespace System.Diagnostics.Contracts
{
    internal sealed class Contract
    {
        public static void Requires<TException>(bool condition, string userSuppliedString, string sourceText)
        {
        }

        public static void Invariant(bool condition, string userSuppliedString, string sourceText)
        {
        }

        public static void Requires(bool condition, string userSuppliedString, string sourceText)
        {
        }

        public static void Ensures(bool condition, string userSuppliedString, string sourceText)
        {
        }
    }
}
