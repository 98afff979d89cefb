/*
 * Abstract base that tracks senders of type TSender together with a THandlingEvents value, as a
 * list of ObjectHandlerItem entries. Derived types decide through addHandlers and clearHandlers
 * what attaching to and detaching from a sender means. The public AddHandlers, ClearHandlers,
 * SetHandlers and Reset form the outside surface; as written they take no action or return false.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;

namespace Ralsavel.ObjectModel
    {
    public abstract class ObjectHandler<TSender, THandlingEvents> : IResettable
                                                                    where TSender : class
        {
        #region FIELDS

        private List<ObjectHandlerItem<TSender, THandlingEvents>> items;

        /// <summary>
        /// Kept apart from HandlingItems, which is an auto-property with its own hidden backing
        /// field. A ReadOnlyCollection&lt;T&gt; wraps a list without copying it, so readers see
        /// later changes to the wrapped list but cannot edit it.
        /// </summary>
        private ReadOnlyCollection<ObjectHandlerItem<TSender, THandlingEvents>> itemsReadOnly;

        #endregion /* FIELDS */



        #region ABSTRACT METHODS

        /// <summary>
        /// Each non-abstract subclass must implement both of these; they receive the sender and the
        /// events value to act on.
        /// </summary>
        protected abstract void addHandlers(TSender sender, THandlingEvents handlingEvents);

        protected abstract void clearHandlers(TSender sender, THandlingEvents handlingEvents);

        #endregion /* ABSTRACT METHODS */



        #region PRIVATE METHODS

        private void addItem(TSender sender, THandlingEvents handlingEvents)
            {
            }

        private void removeItem(TSender sender, THandlingEvents handlingEvents)
            {
            }

        #endregion /* PRIVATE METHODS */



        #region PROPERTIES

        public ReadOnlyCollection<ObjectHandlerItem<TSender, THandlingEvents>> HandlingItems { get; private set; }

        /// <summary>
        /// The setter is protected, so derived types may replace the events value after
        /// construction.
        /// </summary>
        public THandlingEvents HandlingEvents { get; protected set; }

        #endregion /* PROPERTIES */



        #region CONSTRUCTORS

        protected ObjectHandler(THandlingEvents handlingEvents)
            {
            }

        #endregion /* CONSTRUCTORS */



        #region PUBLIC METHODS

        public void AddHandlers(TSender sender)
            {
            }

        public bool ClearHandlers(TSender sender)
            {
            bool result;
            result = false;
            return result;
            }

        public bool SetHandlers(TSender sender)
            {
            bool result;
            result = false;
            return result;
            }

        public void Reset()
            {
            }

        #endregion /* PUBLIC METHODS */
        }
    }
