// Stand-in for the Code Contracts binary rewriter, which can't be had here. Without the rewriter
// the framework's Contract.Requires<TException> fails even when its condition holds; this internal
// class, compiled into each assembly that links it, is preferred by the compiler over the
// framework's. Requires<TException> throws TException when the condition is false; what the
// framework compiles out without CONTRACTS_FULL stays a no-op. Only the members the code calls.
namespace System.Diagnostics.Contracts
{
    using System.Collections.Generic;

    internal static class Contract
    {
        public static void Requires<TException>(bool condition) where TException : Exception
        {
            Requires<TException>(condition, null);
        }

        public static void Requires<TException>(bool condition, string userMessage) where TException : Exception
        {
            if (!condition)
            {
                var message = userMessage ?? "Precondition failed.";
                Exception exception;
                try
                {
                    exception = (Exception)Activator.CreateInstance(typeof(TException), message);
                }
                catch (MissingMethodException)
                {
                    exception = Activator.CreateInstance<TException>();
                }
                throw exception;
            }
        }

        [Conditional("CONTRACTS_FULL")]
        public static void Requires(bool condition) { }

        [Conditional("CONTRACTS_FULL")]
        public static void Requires(bool condition, string userMessage) { }

        [Conditional("CONTRACTS_FULL")]
        public static void Ensures(bool condition) { }

        [Conditional("CONTRACTS_FULL")]
        public static void Ensures(bool condition, string userMessage) { }


        [Conditional("CONTRACTS_FULL")]
        public static void Invariant(bool condition) { }

        [Conditional("CONTRACTS_FULL")]
        public static void Invariant(bool condition, string userMessage) { }

        [Conditional("DEBUG")]
        public static void Assert(bool condition) { Debug.Assert(condition); }

        [Conditional("DEBUG")]
        public static void Assert(bool condition, string userMessage) { Debug.Assert(condition, userMessage); }

        [Conditional("DEBUG")]
        public static void Assume(bool condition) { Debug.Assert(condition); }

        [Conditional("DEBUG")]
        public static void Assume(bool condition, string userMessage) { Debug.Assert(condition, userMessage); }

        [Conditional("CONTRACTS_FULL")]
        public static void EndContractBlock() { }

        public static T Result<T>() { return default(T); }

        public static T OldValue<T>(T value) { return default(T); }

        public static T ValueAtReturn<T>(out T value) { value = default(T); return value; }

        public static bool ForAll<T>(IEnumerable<T> collection, Predicate<T> predicate)
        {
            foreach (var item in collection)
            {
                if (!predicate(item))
                {
                    return false;
                }
            }
            return true;
        }

    }
}
