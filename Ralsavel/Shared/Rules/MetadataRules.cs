using System;

namespace Ralsavel.Shared.Rules
{
    /// <summary>
    /// Правила для сущностей метаданных.
    /// </summary>
    public static class MetadataRules
    {
        /// <summary>
        /// Имя пространства имен для объектов в "оболочке".
        /// </summary>
        public const string ShellNamespace = "Shell";

        /// <summary>
        /// Значение по умолчанию для типа "Int32".
        /// </summary>
        public const int DefaultInt32 = 0;

        /// <summary>
        /// Значение по умолчанию для типа "Int64".
        /// </summary>
        public const long DefaultInt64 = 0;

        /// <summary>
        /// Значение по умолчанию для типа "String".
        /// </summary>
        public const string DefaultString = "";

        /// <summary>
        /// Значение по умолчанию для типа "Double".
        /// </summary>
        public const double DefaultDouble = 0;

        /// <summary>
        /// Фактор уверенности по умолчанию.
        /// </summary>
        public static readonly ConfidenceFactor DefaultConfidenceFactor = ConfidenceFactor.Unknown;

        /// <summary>
        /// Shared core of the two namespace getters; indexOf picks the first or the last dot, so
        /// "A.B.C" gives "A" and "B.C" with the first dot, or "A.B" and "C" with the last dot.
        /// </summary>
        private static string getItemNamespace(string name, out string newName, Func<char, int> indexOf)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            // An empty name has neither a namespace nor a name, so both outputs are null rather
            // than empty strings.
            if (name.Length == 0)
            {
                newName = null;
                return null;
            }

            // The delegate searches the same string that was passed as name; callers must close
            // over that argument, not some other string.
            var dotIndex = indexOf('.');

            // A leading dot (".A") or a trailing dot ("A.") leaves an empty part on one side, so
            // the name counts as malformed and both outputs are null.
            if (dotIndex == 0 || dotIndex >= name.Length - 1)
            {
                newName = null;
                return null;
            }

            // For "A.B" the dot is at 1: newName becomes "B" (from index 2) and Remove(1) returns
            // "A".
            if (dotIndex > 0)
            {
                newName = name.Substring(dotIndex + 1);
                return name.Remove(dotIndex);
            }

            // With no dot (index -1) the whole name is the bare name and there is no namespace, so
            // only the return value is null.
            newName = name;
            return null;
        }

        /// <summary>
        /// Проверка имени на корректность.
        /// </summary>
        /// <param name="name">Проверяемое имя.</param>
        /// <exception cref="ArgumentNullException"><paramref name="name"/> равен <c>null</c>.</exception>
        /// <returns>Возвращает <c>true</c>, если имя корректно и <c>false</c> в противном случае.</returns>
        public static bool NameIsValid(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            return IdentifierRules.IdentifierIsValid(name);
        }

        /// <summary>
        /// Проверка имени на корректность.
        /// </summary>
        /// <param name="name">Проверяемое имя.</param>
        /// <exception cref="RalsavelBaseException">Задано некорректное имя.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="name"/> равен <c>null</c>.</exception>
        public static void ValidateName(string name)
        {
            // NameIsValid throws on null, so a null name surfaces as ArgumentNullException, not as
            // RalsavelBaseException.
            if (!NameIsValid(name))
            {
                throw new RalsavelBaseException(
                    RalsavelBaseException.InvalidMetadataName,
                    string.Format(
                        "Имя объекта метаданных \"{0}\" задано неверно.",
                        name));
            }
        }

        /// <summary>
        /// Получить пространство имен из полного имени.
        /// </summary>
        /// <param name="name">Полное имя, из которого получить пространство имен.</param>
        /// <param name="newName">Полное имя без пространства имен первого уровня.</param>
        /// <exception cref="ArgumentNullException"><paramref name="name"/> равен <c>null</c>.</exception>
        /// <returns>
        /// Первый уровень пространства имен или <c>null</c>, если такового нет.
        /// </returns>
        public static string GetItemNamespace(
            string name, out string newName)
        {
            // Splits at the first dot, so only the top namespace level is removed and newName may
            // still contain dots.
            return getItemNamespace(name, out newName,
                ch => name.IndexOf(ch));
        }

        /// <summary>
        /// Получить полное пространство имен из полного имени.
        /// </summary>
        /// <param name="name">Полное имя, из которого получить пространство имен.</param>
        /// <param name="newName">Имя без пространства имен.</param>
        /// <exception cref="ArgumentNullException"><paramref name="name"/> равен <c>null</c>.</exception>
        /// <returns>
        /// Полное пространство имен или <c>null</c>, если такового нет.
        /// </returns>
        public static string GetItemFullNamespace(
            string name, out string newName)
        {
            // Splits at the last dot, so newName is the bare item name and the result is every
            // namespace level.
            return getItemNamespace(name, out newName,
                ch => name.LastIndexOf(ch));
        }

        /// <summary>
        /// Получить пространство имен из полного имени.
        /// </summary>
        /// <param name="name">Полное имя, из которого получить пространство имен.</param>
        /// <exception cref="ArgumentNullException"><paramref name="name"/> равен <c>null</c>.</exception>
        /// <returns>
        /// Первый уровень пространства имен или <c>null</c>, если такового нет.
        /// </returns>
        public static string GetItemNamespace(string name)
        {
            // The name without its namespace is discarded; only the namespace part is returned.
            string nameWithoutNamespace;
            return GetItemNamespace(name, out nameWithoutNamespace);
        }

        /// <summary>
        /// Получить полное пространство имен из полного имени.
        /// </summary>
        /// <param name="name">Полное имя, из которого получить пространство имен.</param>
        /// <exception cref="ArgumentNullException"><paramref name="name"/> равен <c>null</c>.</exception>
        /// <returns>
        /// Полное пространство имен или <c>null</c>, если такового нет.
        /// </returns>
        public static string GetItemFullNamespace(string name)
        {
            string nameWithoutNamespace;
            return GetItemFullNamespace(name, out nameWithoutNamespace);
        }

        /// <summary>
        /// Получить полное имя элемента для заданных пространств имен.
        /// </summary>
        /// <param name="name">Имя элемента без пространства имен.</param>
        /// <param name="namespaces">Пространства имен.</param>
        /// <exception cref="ArgumentNullException"><paramref name="name"/> или <paramref name="namespaces"/> равен <c>null</c> или элемент коллекции <paramref name="namespaces"/> равен <c>null</c>.</exception>
        /// <returns>Полное имя.</returns>
        public static string GetItemFullName(string name, params string[] namespaces)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (namespaces == null)
            {
                throw new ArgumentNullException("namespaces");
            }

            // Each namespace is written followed by a dot, then the name, so ("X", "A", "B") gives
            // "A.B.X" and an empty array gives just "X".
            var fullName = new System.Text.StringBuilder();
            int index = 0;

            foreach (var item in namespaces)
            {
                // The error names the failing slot, such as "namespaces[2]", so the caller can
                // tell which element was null.
                if (item == null)
                {
                    throw new ArgumentNullException(
                        string.Format("namespaces[{0}]", index));
                }

                fullName.Append(item);
                fullName.Append('.');
                ++index;
            }

            fullName.Append(name);
            return fullName.ToString();
        }

        /// <summary>
        /// Получить полное имя элемента "оболочки".
        /// </summary>
        /// <param name="name">Имя элемента без пространства имен.</param>
        /// <param name="namespaces">Пространства имен до пространства имен "оболочки".</param>
        /// <exception cref="ArgumentNullException"><paramref name="name"/> или <paramref name="namespaces"/> равен <c>null</c> или элемент коллекции <paramref name="namespaces"/> равен <c>null</c>.</exception>
        /// <returns>Полное имя.</returns>
        public static string GetShellMetadata(string name, params string[] namespaces)
        {
            // namespaces.Length is read before any null check, so a null array throws
            // NullReferenceException here, not the ArgumentNullException listed above.
            if (namespaces.Length > 0)
            {
                // Shell is always put first: ("X", "A") gives "Shell.A.X", and with no namespaces
                // the result is "Shell.X".
                var namespaces2 = new string[namespaces.Length + 1];
                namespaces2[0] = ShellNamespace;
                namespaces.CopyTo(namespaces2, 1);
                return GetItemFullName(name, namespaces2);
            }

            return GetItemFullName(name, ShellNamespace);
        }
    }
}
