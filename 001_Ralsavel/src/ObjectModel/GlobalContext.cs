/*
 * Combines a singleton of the derived type with the IContext<TItem> members and holds one
 * Context<TItem> in a private field. As written, Current, Reset and the static CurrentContext
 * return null, and Set and Check take no action.
 */
using System.Diagnostics.Contracts;

namespace Ralsavel.ObjectModel
    {
    /// <summary>
    /// The constraint that TInstance derive from this class means each subclass closes
    /// Singleton&lt;TInstance&gt; over its own concrete type.
    /// </summary>
    public abstract class GlobalContext<TItem, TInstance>
        : Singleton<TInstance>, IContext<TItem>
                                where TItem : class
                                where TInstance : GlobalContext<TItem, TInstance>
        {
        #region FIELDS

        /// <summary>
        /// Same name and value as the constant in GlobalThreadSafeContext.
        /// </summary>
        private const string checkExceptionType = "GlobalContextCheckNotPassed";

        private readonly Context<TItem> context;

        #endregion /* FIELDS */



        #region IContext<TItem> Members

        public TItem Current
            {
            get
                {
                TItem result = null;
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

        #endregion /* PROPERTIES */
        }
    }
