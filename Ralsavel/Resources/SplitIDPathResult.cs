/*
 * The immutable outcome of splitting an id path into its first directory and the rest. The
 * two-argument constructor marks success and stores the parts as given, nulls included. The
 * parameterless one marks failure and sets both parts to empty strings, so a failed result never
 * returns null parts.
 */
namespace Ralsavel.Resources
{
    public sealed class SplitIdPathResult
    {
        #region Свойства

        private bool success;
        public bool Success
        {
            get { return success; }
        }

        private string firstDir;
        public string FirstDir
        {
            get { return firstDir; }
        }

        private string splittedPath;
        public string SplittedPath
        {
            get { return splittedPath; }
        }

        #endregion Свойства

        #region Конструирование

        public SplitIdPathResult(string firstDir, string splittedPath)
        {
            success = true;
            this.firstDir = firstDir;
            this.splittedPath = splittedPath;
        }

        public SplitIdPathResult()
        {
            success = false;
            firstDir = "";
            splittedPath = "";
        }

        #endregion Конструирование
    }
}
