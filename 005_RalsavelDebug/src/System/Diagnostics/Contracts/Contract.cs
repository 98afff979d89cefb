/*
 * Minimal Contract type with empty bodies: a call to these methods evaluates its condition and
 * strings as arguments and has no further effect.
 */
namespace System.Diagnostics.Contracts
{
	sealed class Contract
	{
		public static void Requires(bool condition, string userSuppliedString, string sourceText) { }
		public static void Invariant(bool condition, string userSuppliedString, string sourceText) { }
		public static void Requires<TException>(bool condition, string userSuppliedString, string sourceText) { }
		public static void Ensures(bool condition, string userSuppliedString, string sourceText) { }
	}
}
