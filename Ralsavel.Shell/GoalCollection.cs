/*
 * A keyed collection of Goal objects, keyed by goal name, that passes each member's
 * IsAchievedChanged event on as its own GoalIsAchievedChanged event carrying that goal. Every
 * insert, replace, remove and clear calls Environment.CheckKnowledgeExecution before the list
 * changes. The overrides attach the relay handler when a goal enters and detach it when the goal
 * leaves, so a goal that has left no longer raises the collection's event. Goals can be supplied
 * as names, which become new Goal objects bound to the same environment, or as existing goals.
 * Bulk helpers read, set, recompute or validate achievement across all members.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Ralsavel.ObjectModel;

namespace Ralsavel.Shell
{
    [KnowledgeExecutionProhibitedCollection]
    public sealed class GoalCollection
        : ObjectKeyedCollection<string, Goal>
    {
#region Private Methods

        /// <summary>
        /// Shared by both public constructors. It rejects a null environment before any items are
        /// added, because Add(string) and every mutation override depend on Environment.
        /// </summary>
        private GoalCollection(ShellEnvironment environment, bool isReadOnly)
            : base(null, isReadOnly)
        {
            if (ReferenceEquals(environment, null))
                throw new ArgumentNullException("environment");
            Environment = environment;
        }

#endregion

        public ShellEnvironment Environment { get; private set; }

        #region Property GoalChanged
        private EventHandler<GoalEventArgs> _GoalChanged;
        /// <summary>
        /// Add and remove use a lock-free retry loop. Each pass reads the current delegate, builds
        /// the combined or reduced delegate, and swaps it in only if the field still holds the
        /// value that was read. Concurrent subscribers therefore cannot overwrite each other's
        /// change.
        /// </summary>
        public event EventHandler<GoalEventArgs> GoalIsAchievedChanged
        {
            add
            {
                EventHandler<GoalEventArgs> initialValue = _GoalChanged;
                EventHandler<GoalEventArgs> wasValue;
                do
                {
                    wasValue = initialValue;
                    EventHandler<GoalEventArgs> newValue = (EventHandler<GoalEventArgs>)Delegate.Combine(wasValue, value);
                    // CompareExchange returns the value the field actually held. If another thread
                    // changed the field since the read, the loop repeats using that newer value.
                    initialValue = System.Threading.Interlocked.CompareExchange(ref _GoalChanged, newValue, wasValue);
                } while (initialValue != wasValue);
            }
            remove
            {
                EventHandler<GoalEventArgs> initialValue = _GoalChanged;
                EventHandler<GoalEventArgs> wasValue;
                do
                {
                    wasValue = initialValue;
                    // This is the same retry loop as add. Delegate.Remove yields null when the
                    // last handler is removed, which leaves the field null again.
                    EventHandler<GoalEventArgs> newValue = (EventHandler<GoalEventArgs>)Delegate.Remove(wasValue, value);
                    initialValue = System.Threading.Interlocked.CompareExchange(ref _GoalChanged, newValue, wasValue);
                } while (initialValue != wasValue);
            }
        }

        /// <summary>
        /// The null check is needed because an event with no subscribers has a null delegate.
        /// Handlers receive the collection as sender and the changed goal in the arguments.
        /// </summary>
        private void onGoalIsAchievedChanged(Goal goal)
        {
            if (ReferenceEquals(_GoalChanged, null) == false)
                _GoalChanged(this, new GoalEventArgs(goal));
        }
        #endregion        

        /// <summary>
        /// Hooked to every member goal. The sender is cast to Goal, so this handler must only be
        /// attached to goals.
        /// </summary>
        private void ShellGoal_IsAchievedChanged(object sender, EventArgs e)
        {
            onGoalIsAchievedChanged((Goal)sender);
        }

        /// <summary>
        /// Items given as names are turned into new goals by AddRange(IEnumerable&lt;string&gt;),
        /// which is passed to Initialize. With null items the collection starts empty.
        /// </summary>
        public GoalCollection(ShellEnvironment environment, IEnumerable<string> items = null, bool isReadOnly = false)
            : this(environment, isReadOnly)
        {
            if (ReferenceEquals(items, null) == false)
                Initialize(() => AddRange(items));
        }

        /// <summary>
        /// Same as the name overload, but adds existing Goal objects.
        /// </summary>
        public GoalCollection(ShellEnvironment environment, IEnumerable<Goal> items = null, bool isReadOnly = false)
            : this(environment, isReadOnly)
        {
            if (ReferenceEquals(items, null) == false)
                Initialize(() => AddRange(items));
        }

        [KnowledgeExecutionProhibited]
        public void Add(string name)
        {
            // The new goal shares this collection's environment, and its name becomes its key
            // through GetKeyForItem.
            Add(new Goal(Environment, name));
        }

        [KnowledgeExecutionProhibited]
        public void AddRange(IEnumerable<string> items)
        {
            // Null is rejected; an empty sequence adds nothing. Each name goes through
            // Add(string), and from there through InsertItem.
            if (ReferenceEquals(items, null))
                throw new ArgumentNullException("items");
            foreach (var item in items)
            {
                Add(item);
            }
        }

        protected override string GetKeyForItem(Goal item)
        {
            return item.Name;
        }
        #region ObjectCollection Specified Members

        /// <summary>
        /// Returns this collection if it is already read-only. Otherwise it builds a new read-only
        /// collection from this one's goals, and that new collection also hooks their
        /// IsAchievedChanged events.
        /// </summary>
        public GoalCollection AsReadOnly()
        {
            return IsReadOnly ? this : new GoalCollection(Environment, this, true);
        }

        [KnowledgeExecutionProhibited]
        protected override void ClearItems()
        {
            CheckReadOnly();
            Environment.CheckKnowledgeExecution();
            foreach (Goal goal in this)
            {
                // Unhooks every goal before the base clears the list, so cleared goals stop
                // raising this collection's event. A new EventHandler for the same target and
                // method compares equal, so -= removes the handler that InsertItem added.
                goal.IsAchievedChanged -= new EventHandler(ShellGoal_IsAchievedChanged);
            }
            base.ClearItems();
        }

        [KnowledgeExecutionProhibited]
        protected override void InsertItem(int index, Goal item)
        {
            Environment.CheckKnowledgeExecution();
            base.InsertItem(index, item);
            // The goal is hooked only after base.InsertItem returns. If the base insert throws, no
            // handler is left behind on a goal that was never added.
            item.IsAchievedChanged += new EventHandler(ShellGoal_IsAchievedChanged);
        }

        [KnowledgeExecutionProhibited]
        protected override void RemoveItem(int index)
        {
            CheckReadOnly();
            Environment.CheckKnowledgeExecution();
            // The goal is read before removal, because afterwards the index no longer refers to
            // it.
            var oldItem = this[index];
            oldItem.IsAchievedChanged -= new EventHandler(ShellGoal_IsAchievedChanged);
            base.RemoveItem(index);
        }

        [KnowledgeExecutionProhibited]
        protected override void SetItem(int index, Goal item)
        {
            CheckReadOnly();
            Environment.CheckKnowledgeExecution();
            var oldItem = this[index];
            // If the same goal is set at its own index, it is neither unhooked nor re-hooked, so
            // it keeps exactly one handler. A different goal is unhooked before the swap, and the
            // new one is hooked after it.
            if (ReferenceEquals(item, oldItem) == false)
            {
                oldItem.IsAchievedChanged -= new EventHandler(ShellGoal_IsAchievedChanged);
            }
            base.SetItem(index, item);
            if (ReferenceEquals(item, oldItem) == false)
            {
                item.IsAchievedChanged += new EventHandler(ShellGoal_IsAchievedChanged);
            }
        }

        public Goal GetVariableGoal(Variable variable)
        {
            // Matching relies on Goal.Equals with a Variable argument, so the match rule belongs
            // to Goal. Returns null when no goal matches.
            return this.FirstOrDefault(goal=>goal.Equals(variable));
        }

        #endregion

        public bool IsAllAchieved()
        {
            // True when no goal has IsAchieved false, so an empty collection counts as all
            // achieved.
            return this.FirstOrDefault(goal=>goal.IsAchieved == false) == null;
        }

        public void SetAllAchieved(bool isAchieved)
        {
            foreach (Goal goal in this)
            {
                goal.IsAchieved = isAchieved;
            }
        }

        /// <summary>
        /// Runs in collection order. An exception from one goal stops the remaining goals from
        /// being updated.
        /// </summary>
        public void UpdateIsAchieved()
        {
            foreach (Goal goal in this)
            {
                goal.UpdateIsAchieved();
            }
        }

        /// <summary>
        /// Same order and early stop as UpdateIsAchieved: the first goal whose Validate throws ends
        /// the loop.
        /// </summary>
        public void Validate()
        {
            foreach (Goal goal in this)
            {
                goal.Validate();
            }
        }
    }
}
