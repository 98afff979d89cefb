/*
 * Holds a named set of strategies and tracks which one is selected, raising StrategySelected when
 * a selection is made unless events are blocked. The SelectedStrategy setter takes an instance,
 * checks that it belongs to the set, and raises the event only when the reference changes. Select
 * takes a name, checks that it exists, and raises the event every time. The constructor picks the
 * default by name without raising the event. State records the selected name so it can be
 * re-selected later through SetState.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Ralsavel.ObjectModel
{
    [Serializable]
    public class StrategyContext<T> : IEnumerable<T> where T : class, IStrategy
    {
        #region Открытые методы

        #region Свойства

        private StrategyCollection<T> strategyCollection;
        
        public bool BlockEventsMode { get; private set; }

        private T selectedStrategy;

        public T SelectedStrategy
        {
            get { return selectedStrategy; }
            set
            {
                // Assigning the current instance again does nothing and raises no event.
                if (!object.ReferenceEquals(selectedStrategy, value))
                {
                    // Null is allowed and clears the selection; any other instance must be in the
                    // collection, or ArgumentException is thrown before anything changes.
                    if (!object.ReferenceEquals(value, null) && !strategyCollection.Contains(value))
                    {
                        string message = string.Format("Невозможно выбрать стратегию \"{0}\".", value.Name);

                        throw new ArgumentException(message, "StrategyContext<T>.SelectedStrategy");
                    }

                    selectedStrategy = value;

                    OnStrategySelected();
                }
            }
        }

        public T this[string name]
        {
            get
            {
                CheckStrategyContains(name);

                return strategyCollection[name];
            }
        }

        #endregion Свойства

        public event EventHandler StrategySelected;

        protected virtual void OnStrategySelected()
        {
            // While BlockEventsMode is on, the selection still changes; only the notification is
            // dropped.
            if (StrategySelected != null && !BlockEventsMode)
            {
                StrategySelected(this, EventArgs.Empty);
            }
        }

        #endregion Открытые методы

        #region Закрытые методы

        private T select(string name)
        {
            // Changes the selection without raising the event, leaving callers to raise it when
            // they need to. A null name clears the selection instead of throwing.
            T selected;

            if (name == null)
            {
                selected = null;
            }
            else
            {
                CheckStrategyContains(name);

                selected = strategyCollection[name];
            }

            selectedStrategy = selected;

            return selected;
        }

        protected void CheckStrategyContains(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (!strategyCollection.Contains(name))
            {
                throw new ArgumentException(
                    string.Format("Стратегия с именем \"{0}\" не существует.", name), "name");
            }
        }

        #endregion Закрытые методы

        #region Конструирование

        public StrategyContext(IEnumerable<T> items, string defaultStrategy)
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }

            strategyCollection = new StrategyCollection<T>(null, false);

            foreach (T item in items)
            {
                strategyCollection.Add(item);
            }
            
            selectedStrategy = null;

            BlockEventsMode = false;

            // Calls the private select, so no event fires during construction. A null
            // defaultStrategy leaves nothing selected, and an unknown name throws
            // ArgumentException.
            select(defaultStrategy);
        }

        #endregion Конструирование
        
        #region Открытые методы

        public T Select(string name)
        {
            // Raises the event even when the named strategy was already selected, unlike the
            // SelectedStrategy setter.
            T item = select(name);

            OnStrategySelected();

            return item;
        }

        public void BlockEvents(StrategyContextBlockAction action)
        {
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            // Afterward the flag is set to false whatever it was before, and this also happens
            // when the action throws.
            BlockEventsMode = true;

            try
            {
                action();
            }
            finally
            {
                BlockEventsMode = false;
            }
        }

        public class State
        {
            public string Name { get; private set; }

            public State(StrategyContext<T> context)
            {
                if (context == null)
                {
                    throw new ArgumentNullException("context");
                }

                // Requires a selected strategy, since it reads the name of SelectedStrategy.
                Name = context.SelectedStrategy.Name;
            }

            public T Apply(StrategyContext<T> context)
            {
                if (context == null)
                {
                    throw new ArgumentNullException("context");
                }

                // Goes through Select, so applying a state raises StrategySelected and throws
                // ArgumentException if this context has no strategy of that name. A state can be
                // applied to any context that holds a strategy with the same name.
                return context.Select(Name);
            }
        }

        public StrategyContext<T>.State GetState()
        {
            return new StrategyContext<T>.State(this);
        }

        public T SetState(StrategyContext<T>.State state)
        {
            if (state == null)
            {
                throw new ArgumentNullException("state");
            }

            return state.Apply(this);
        }

        #endregion Открытые методы

        #region Интерфейс IEnumerable

        public IEnumerator<T> GetEnumerator()
        {
            return strategyCollection.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return strategyCollection.GetEnumerator();
        }

        #endregion
    }
}
