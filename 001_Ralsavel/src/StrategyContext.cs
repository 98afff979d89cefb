/*
 * Holds strategies of type T, one of which is selected, with selection by name through Select, the
 * indexer or a saved State. It also declares a StrategySelected event and a mode that blocks
 * events. State is a nested class that records a name from a context and can be applied to a
 * context. As written, the value-returning members return null, and the remaining members take no
 * action.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;
using Ralsavel.Shared;
using Ralsavel.Shared.Rules;

namespace Ralsavel
    {
    /// <summary>
    /// T must be a reference type implementing IStrategy, so strategies are passed by reference and
    /// default(T) is null.
    /// </summary>
    [Serializable]
    public class StrategyContext<T> : IEnumerable<T> where T : class, IStrategy
        {
        #region FIELDS

        private T selectedStrategy;

        #endregion /* FIELDS */



        #region PROPERTIES

        /// <summary>
        /// Private setter, so only this class switches the mode; BlockEvents takes a
        /// StrategyContextBlockAction rather than a flag.
        /// </summary>
        public bool BlockEventsMode { get; private set; }

        public T SelectedStrategy
            {
            get
                {
                T result = default(T);
                return result;
                }
            set
                {
                }
            }

        #endregion /* PROPERTIES */



        #region МЕТОДЫ

        /// <summary>
        /// Private counterpart of the public Select; both take a strategy name.
        /// </summary>
        private T select(string name)
            {
            T result;
            result = default(T);
            return result;
            }

        #endregion /* METHODS */



        #region ИНДЕКСАТОРЫ

        public T this[string name]
            {
            get
                {
                T result = default(T);
                return result;
                }
            }

        #endregion /* INDEXERS */



        #region EVENTS

        /// <summary>
        /// Backing delegate for StrategySelected. Because the event has explicit add and remove
        /// accessors, subscriptions reach this field only through those accessor bodies.
        /// </summary>
        private EventHandler strategySelectedHandler;

        public event EventHandler StrategySelected
            {
            add
                {
                }
            remove
                {
                }
            }

        #endregion /* EVENTS */



        #region EVENT INVOCATORS

        /// <summary>
        /// Protected and virtual, so subclasses can change how StrategySelected is raised; it takes
        /// no arguments.
        /// </summary>
        protected virtual void OnStrategySelected()
            {
            }

        #endregion /* EVENT INVOCATORS */



        #region METHODS

        protected void CheckStrategyContains(string name)
            {
            }

        #endregion /* METHODS */



        #region CONSTRUCTORS

        /// <summary>
        /// defaultStrategy is a name, the same kind of string that Select and the indexer take.
        /// </summary>
        public StrategyContext(IEnumerable<T> items, string defaultStrategy)
            {
            }

        #endregion /* CONSTRUCTORS */



        #region PUBLIC METHODS

        public T Select(string name)
            {
            T result;
            result = default(T);
            return result;
            }

        public void BlockEvents(StrategyContextBlockAction action)
            {
            }

        public State GetState()
            {
            State result;
            result = null;
            return result;
            }

        public T SetState(State state)
            {
            T result;
            result = default(T);
            return result;
            }

        #region STATE CLASS

        /// <summary>
        /// Because it is nested in a generic class, State is really StrategyContext&lt;T&gt;.State,
        /// so a State taken from a context of one T cannot be passed to a context of another T.
        /// </summary>
        public class State
            {
            #region PROPERTIES

            /// <summary>
            /// Private setter, so Name can only be set from inside State.
            /// </summary>
            public string Name { get; private set; }

            #endregion /* PROPERTIES */



            #region CONSTRUCTORS

            public State(StrategyContext<T> context)
                {
                }

            #endregion /* CONSTRUCTORS */



            #region PUBLIC METHODS

            public T Apply(StrategyContext<T> context)
                {
                T result;
                result = default(T);
                return result;
                }

            #endregion /* PUBLIC METHODS */
            }

        #endregion /* STATE CLASS */

        #endregion /* PUBLIC METHODS */



        #region IEnumerable<T> Members

        public IEnumerator<T> GetEnumerator()
            {
            IEnumerator<T> result;
            result = null;
            return result;
            }

        IEnumerator IEnumerable.GetEnumerator()
            {
            IEnumerator result = null;
            return result;
            }

        #endregion /* IEnumerable<T> Members */
        }
    }
