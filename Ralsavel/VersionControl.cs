using System;

using System.Reflection;


namespace Ralsavel
{
    /// <summary>
    /// Предоставляет средства для контроля версий Ralsavel.dll.
    /// </summary>
    public static class VersionControl
    {
        #region Fields

        /// <summary>
        /// Список версий библиотеки, поддерживающих управление ресурсами.
        /// </summary>
        public static readonly string[] ResourceSystem = new string[0];

        #endregion
        #region Private methods

        static int compare(string version1, string version2, bool isVerifying)
        {
            if (version1 == null)
            {
                throw new ArgumentNullException("version1");
            }
            if (version1.Length == 0)
            {
                throw new ArgumentException("Один из параметров, передаваемых в метод VersionControl.Compare, имеет неправильную длину", "version1");
            }
            if (version2 == null)
            {
                throw new ArgumentNullException("version2");
            }
            if (version2.Length == 0)
            {
                throw new ArgumentException("Один из параметров, передаваемых в метод VersionControl.Compare, имеет неправильную длину", "version2");
            }

            string[] separatedVersion1 = version1.Split(new char[] { '.' });
            string[] separatedVersion2 = version2.Split(new char[] { '.' });
            int minimalLength = Math.Min(separatedVersion1.Length, separatedVersion2.Length);
            int comparisonResult;

            for (int i = 0; i < minimalLength; i++)
            {
                int number1, number2;
                if (int.TryParse(separatedVersion1[i], out number1) && int.TryParse(separatedVersion2[i], out number2))
                {
                    comparisonResult = number1.CompareTo(number2);
                }
                else
                {
                    comparisonResult = separatedVersion1[i].CompareTo(separatedVersion2[i]);
                }
                if (comparisonResult != 0)
                {
                    return comparisonResult;
                }
            }

            if (isVerifying || separatedVersion1.Length == separatedVersion2.Length)
            {
                return 0;
            }
            else if (separatedVersion1.Length > separatedVersion2.Length)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }

        #endregion


        /// <summary>
        /// Возвращает текущую версию библиотеки.
        /// </summary>
        public static string LibraryVersion
        {
            get { return Assembly.GetAssembly(typeof(VersionControl)).GetName().Version.ToString(); }
        }
        /// <summary>
        /// Возвращает версию вызывающей сборки.
        /// </summary>
        public static string ProgramVersion
        {
            get
            {
                return Assembly.GetCallingAssembly().GetName().Version.ToString();
            }
        }

        /// <summary>
        /// Cравнивает текущую версию библиотеки с указанной версией и указанную версию со списком групп версий. 
        /// </summary>
        /// <param name="Version">Указанная версия библиотеки.</param>
        /// <param name="SupportedVersions">Список дополнительных групп версий библиотеки.</param>
        /// <returns>true, если текущая версия библиотеки совпадает с Version или Version содержится в одной из групп SupportedVersions.</returns>
        public static bool Verify(string Version, params string[] SupportedVersions)
        {
            if (VersionControl.LibraryVersion.Equals(Version))
            {
                return true;
            }
            foreach (string spVersion in SupportedVersions)
            {
                if (compare(Version, spVersion, true) == 0)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Сравнение версий.
        /// </summary>
        /// <param name="version1">Cравниваемая версия 1.</param>
        /// <param name="version2">Cравниваемая версия 2.</param>
        /// <returns>Положительное число, если <paramref name="version1"/> следует после <paramref name="version2"/>, 0, если версии равны и отрицательное число, если версия version1 предшествует version2 при сортировке.</returns>
        public static int Compare(string version1, string version2)
        {
            return compare(version1, version2, false);
        }
    }
}
