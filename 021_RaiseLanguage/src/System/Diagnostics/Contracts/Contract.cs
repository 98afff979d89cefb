/*
 * Declares a Contract class with Requires, Ensures and Invariant methods that each take a
 * condition and two strings and have empty bodies, so any call bound to them does nothing at run
 * time.
 */
namespace System.Diagnostics.Contracts
{
    internal sealed class Contract
    {
        public static void Requires<TException>(bool condition, string userSuppliedString, string sourceText)
        {
        }

        public static void Invariant(bool condition,
                                     string userSuppliedString,
                                     string sourceText)
        {
        }

        public static void Ensures(bool condition,
                                   string userSuppliedString,
                                   string sourceText)
        {
        }

        public static void Requires(bool condition,
                                    string userSuppliedString,
                                    string sourceText)
        {
        }
    }
}
