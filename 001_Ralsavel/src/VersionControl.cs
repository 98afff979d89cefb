/*
 * Static helpers for version strings: LibraryVersion and ProgramVersion, ordering through Compare,
 * and checking one version against a list through Verify. As written, the properties return null,
 * and Compare and Verify return 0 and false.
 */
namespace Ralsavel
    {
    public static class VersionControl
        {
        /// <summary>
        /// Static readonly, so the array reference cannot change once the static constructor ends,
        /// though its elements still can.
        /// </summary>
        public static readonly string[] ResourceSystem;

        private static int compare(string version1, string version2, bool isVerifying)
            {
            return 0;
            }

        public static string LibraryVersion
            {
            get
                {
                string result;
                result = null;
                return result;
                }
            }

        public static string ProgramVersion
            {
            get
                {
                string result;
                result = null;
                return result;
                }
            }

        /// <summary>
        /// SupportedVersions is params, so Verify(v, a, b) passes a two-element array.
        /// </summary>
        public static bool Verify(string Version, params string[] SupportedVersions)
            {
            bool result = false;
            return result;
            }

        public static int Compare(string version1, string version2)
            {
            int result = 0;
            return result;
            }

        static VersionControl()
            {
            }

        }
    }
