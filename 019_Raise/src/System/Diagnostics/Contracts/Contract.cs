/*
 * Declares Requires and Ensures with empty bodies, so calls evaluate their arguments and otherwise
 * have no effect.
 */
namespace System.Diagnostics.Contracts
{
    sealed class Contract
    {
        public static void Requires(bool condition, string userSuppliedString, string sourceText)
        {
        }

        public static void Ensures(bool condition, string userSuppliedString, string sourceText)
        {
        }
    }
}
