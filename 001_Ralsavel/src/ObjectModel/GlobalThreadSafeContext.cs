/*
 * Declares a ConcurrentDictionary that maps int context ids to Context<TItem> instances, and
 * exposes the IContext<TItem> members plus public InitializeContext and ClearContext operations.
 * Each of these has an overload taking an explicit id and a parameterless one. Like GlobalContext,
 * it closes Singleton over the derived type. As written, every method and property returns null,
 * false or 0, and Set and Check take no action.
 */
using System.Collections.Concurrent;
using System.Diagnostics.Contracts;

namespace Ralsavel.ObjectModel
    {
    public abstract class GlobalThreadSafeContext<TItem, TInstance>
        : Singleton<TInstance>, IContext<TItem> where TItem : class
                                                where TInstance : GlobalThreadSafeContext<TItem, TInstance>
        {
        #region FIELDS

        private const string checkExceptionType = "GlobalContextCheckNotPassed";

        /// <summary>
        /// Keyed by the same int ids that ClearContext and InitializeContext take. Unlike
        /// checkMessage, it is not readonly, so it can be reassigned after construction.
        /// </summary>
        private ConcurrentDictionary<int, Context<TItem>> items;
        private readonly string checkMessage;

        #endregion /* FIELDS */



        #region METHODS

        /// <summary>
        /// Private factory for one Context&lt;TItem&gt;; returns null as written.
        /// </summary>
        private Context<TItem> createContext()
            {
            Context<TItem> result;
            result = null;
            return result;
            }

        /// <summary>
        /// Private counterpart of ClearContext(int), reporting its outcome as a bool; false as
        /// written.
        /// </summary>
        private bool clearContext(int contextId)
            {
            bool result;
            result = false;
            return result;
            }

        /// <summary>
        /// Private counterpart of InitializeContext(int), with the same bool result; false as
        /// written.
        /// </summary>
        private bool initializeContext(int contextId)
            {
            bool result;
            result = false;
            return result;
            }

        #endregion /* METHODS */



        #region PROPERTIES

        /// <summary>
        /// Private, so outside code reaches the per-id contexts only through the public members
        /// below; returns null as written.
        /// </summary>
        private Context<TItem> InnerContext
            {
            get
                {
                Context<TItem> result;
                result = null;
                return result;
                }
            }

        #endregion /* PROPERTIES */



        #region PUBLIC METHODS

        public bool ClearContext(int contextId)
            {
            bool result;
            result = false;
            return result;
            }

        /// <summary>
        /// The parameterless overloads of ClearContext and InitializeContext return false as
        /// written, without reading CurrentContextId.
        /// </summary>
        public bool ClearContext()
            {
            bool result;
            result = false;
            return result;
            }

        public bool InitializeContext(int contextId)
            {
            bool result;
            result = false;
            return result;
            }

        public bool InitializeContext()
            {
            bool result;
            result = false;
            return result;
            }

        #endregion /* PUBLIC METHODS */



        #region IContext<TItem> Members

        public TItem Current
            {
            get
                {
                TItem result;
                result = null;
                return result;
                }
            }

        public void Set(TItem item)
            {
            }

        public TItem Reset()
            {
            TItem result;
            result = null;
            return result;
            }

        public void Check()
            {
            }

        #endregion /* IContext<TItem> Members */



        #region PROPERTIES

        public static TItem CurrentContext
            {
            get
                {
                TItem result;
                result = null;
                return result;
                }
            }

        /// <summary>
        /// Static int read with no argument; returns 0 as written, the same value
        /// GlobalThreadSafeContextId.Current gives.
        /// </summary>
        public static int CurrentContextId
            {
            get
                {
                int id = 0;
                return id;
                }
            }

        #endregion /* PROPERTIES */
        }
    }
