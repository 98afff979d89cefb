/*
 * Result type of ResourceTools.SplitIdentifierPath. It holds a success flag, a first directory and
 * a split path in private fields, exposed through get-only properties. It can be built either with
 * the two strings or with no arguments. As written, Success returns false and both string
 * properties return null.
 */
namespace Ralsavel.Resources
    {
    public sealed class SplitIdPathResult
        {
        #region FIELDS

        private bool success;

        private string firstDir;
        private string splittedPath;

        #endregion /* FIELDS */



        #region PROPERTIES

        public bool Success
            {
            get
                {
                var value = false;
                return value;
                }
            }

        public string FirstDir
            {
            get
                {
                string value = null;
                return value;
                }
            }

        public string SplittedPath
            {
            get
                {
                string value = null;
                return value;
                }
            }

        #endregion /* PROPERTIES */



        #region CONSTRUCTORS

        public SplitIdPathResult(string firstDir, string splittedPath)
            {
            }

        public SplitIdPathResult()
            {
            }

        #endregion /* CONSTRUCTORS */
        }
    }
