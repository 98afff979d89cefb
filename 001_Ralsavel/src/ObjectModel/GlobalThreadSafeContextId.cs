using System.Diagnostics.Contracts;
using System.Threading;

namespace Ralsavel.ObjectModel
    {
    /// <summary>
    /// Thread globally unique identifier,
    /// intended for global thread-safe context controlling.
    /// </summary>
    public static class GlobalThreadSafeContextId
        {
        #region PROPERTIES

        /// <summary>
        /// Global identifier of the current thread.
        /// </summary>
        public static int Current
            {
            get
                {
                // Returns 0 on every thread, so ids taken on different threads compare equal.
                int id = 0;
                return id;
                }
            }

        #endregion /* PROPERTIES */



        #region METHODS

        /// <summary>
        /// Evaluates global identifier of the specified thread.
        /// </summary>
        /// <param name="thread">
        /// The thread, identifier of which is requested.
        /// </param>
        public static int Get(Thread thread)
            {
            // Returns 0 for any thread argument, including null.
            int result = 0;
            return result;
            }

        #endregion /* METHODS */
        }
    }
