/*
 * Declares a context over reference-type items, held as a stack plus a current item, with an
 * exception type name and a message stored for Check. As written, Current and Reset return null,
 * and the constructor, Set and Check take no action.
 */
using System.Collections.Generic;
using System.Diagnostics.Contracts;

namespace Ralsavel.ObjectModel
    {
    /// <summary>
    /// The class constraint on T is what lets Current and Reset return null for any T.
    /// </summary>
    public class Context<T> : IContext<T>  where T : class
        {
        #region FIELDS

        private readonly Stack<T> items;

        private readonly string checkMessage;
        private readonly string checkExceptionType;

        private T current;

        #endregion /* FIELDS */



        #region CONSTRUCTORS

        public Context(string checkExceptionType, string checkMessage)
            {
            }

        #endregion /* CONSTRUCTORS */



        #region IContext<T> Members

        public T Current
            {
            get
                {
                T value = null;
                return value;
                }
            }

        public void Set(T item)
            {
            }

        public T Reset()
            {
            T result;
            result = null;
            return result;
            }

        public void Check()
            {
            }

        #endregion /* IContext Members */
        }
    }
