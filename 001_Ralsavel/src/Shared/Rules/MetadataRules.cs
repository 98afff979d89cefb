/*
 * Splits and builds metadata names in which namespaces are joined to an item name by
 * Resource.IdPathDelimiter. getItemNamespace does the splitting for the four public namespace
 * getters: the IndexOf variants cut at the first delimiter, the LastIndexOf variants at the last,
 * and both return the remainder through newName. GetItemFullName joins namespaces and a name, and
 * GetShellMetadata adds the Shell namespace in front.
 */
using System;
using System.Diagnostics.Contracts;
using Ralsavel.Resources;

namespace Ralsavel.Shared.Rules
{
    public static class MetadataRules
    {
        public const String ShellNamespace = "Shell";
        public const int DefaultInt32 = 0;
        public const Int64 DefaultInt64 = 0;
        /// <summary>
        /// Empty text; getItemNamespace returns it when a name has no namespace, and
        /// GetItemFullName treats it as no namespace.
        /// </summary>
        public const String DefaultString = "";
        public const Double DefaultDouble = 0D;
        public static readonly ConfidenceFactor DefaultConfidenceFactor = ConfidenceFactor.Uncertainty;

        /// <summary>
        /// Every caller binds indexOf to the same string as name, so the delegate decides which
        /// delimiter position splits it.
        /// </summary>
        private static String getItemNamespace(
            String name, out String newName, Func<Char, Int32> indexOf)
        {
            Ralsavel.ExceptionHelper.TestArgNull(name, "name");
            Contract.Requires(indexOf != null);

            // With no delimiter, newName stays the whole name and the namespace is DefaultString.
            newName = name;

            int idx = indexOf(Resource.IdPathDelimiter);

            if (idx < 0)
                return DefaultString;

            // Text after the delimiter becomes newName and text before it the namespace: for A, B
            // and C joined by the delimiter, the first split gives namespace A and newName
            // B-delimiter-C, the last split gives A-delimiter-B and C.
            newName = name.Substring(idx + 1);

            name = name.Substring(0, idx);

            // A leading delimiter leaves an empty namespace, returned as the literal "Invalid
            // Path" rather than thrown as an error.
            if (name != "")
                return name;
            else
                return "Invalid Path";
        }

        [Pure]
        public static bool NameIsValid(String name)
        {
            return !String.IsNullOrEmpty(name);
        }

        /// <summary>
        /// Throws ArgumentException for null or empty names.
        /// </summary>
        public static void ValidateName(String name)
        {
            if (NameIsValid(name) == false)
                throw new ArgumentException("'Name' is invalid.", "name");
        }

        /// <summary>
        /// Splits at the first delimiter: returns the leading namespace, with the remainder in
        /// newName.
        /// </summary>
        public static String GetItemNamespace(String name, out String newName)
        {
            Contract.Requires(name != null);
            Contract.Ensures(Contract.ValueAtReturn(out newName) != null);

            return getItemNamespace(name, out newName, name.IndexOf);
        }

        /// <summary>
        /// Splits at the last delimiter: returns all namespace levels, with only the final name in
        /// newName.
        /// </summary>
        public static String GetItemFullNamespace(String name, out String newName)
        {
            Contract.Requires(name != null);
            Contract.Ensures(Contract.ValueAtReturn(out newName) != null);

            return getItemNamespace(name, out newName, name.LastIndexOf);
        }

        public static String GetItemNamespace(String name)
        {
            Contract.Requires(name != null);

            // Reuses name as the out target, so the trimmed name is dropped and only the namespace
            // comes back.
            return getItemNamespace(name, out name, name.IndexOf);
        }

        public static String GetItemFullNamespace(String name)
        {
            Contract.Requires(name != null);

            return getItemNamespace(name, out name, name.LastIndexOf);
        }

        public static String GetItemFullName(String name, params String[] namespaces)
        {
            Contract.Ensures(Contract.Result<String>() != null);

            // Returns name unchanged when there are no namespaces or only the single empty default
            // one.
            if ((namespaces == null) ||
                (namespaces.Length == 0) ||
                ((namespaces.Length == 1) && (namespaces[0] == DefaultString)))
                return name;

            String fullName = String.Empty;

            // Skips null or empty entries and appends a delimiter after each kept one; ("x", "A",
            // "", "B") gives A, delimiter, B, delimiter, x.
            for (int i = 0; i < namespaces.Length; i++)
                fullName = (!(String.IsNullOrEmpty(namespaces[i]) || namespaces[i] == DefaultString)) ?
                    fullName + namespaces[i] + Resource.IdPathDelimiter : fullName;

            return fullName + name;
        }

        /// <summary>
        /// Prefixes Shell and one delimiter to the full name; with no namespaces that is Shell,
        /// delimiter, name.
        /// </summary>
        public static String GetShellMetadata(String name, params String[] namespaces)
        {
            Contract.Ensures(Contract.Result<String>() != null);
            Contract.Ensures(Contract.Result<String>().StartsWith(ShellNamespace + Resource.IdPathDelimiter));
            Contract.Ensures(
                Contract.Result<String>().IndexOf(Resource.IdPathDelimiter) == ShellNamespace.Length);

            // The Ensures check that the first delimiter is the one after the shell namespace,
            // which also holds when no namespaces are given.
            return ShellNamespace + Resource.IdPathDelimiter + GetItemFullName(name, namespaces);
        }
    }
}
