/*
 * A keyed collection of goals, indexed by name, that relays each member goal's IsAchievedChanged
 * as one GoalIsAchievedChanged event carrying that goal. The insert, set, remove and clear
 * overrides keep the subscriptions in step with membership, so a goal raises through this
 * collection only while it belongs to it. Goals added by name are built against the collection's
 * environment, and the bulk operations fan out to every member.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using Ralsavel.ObjectModel;
using Ralsavel.Shell.Shared;
using Ralsavel.Resources.Properties;

namespace Ralsavel.Shell
{
  [KnowledgeExecutionProhibitedCollection]
  public sealed class GoalCollection : ObjectKeyedCollection<string, Goal>
  {
    #region Fields
    private EventHandler<GoalEventArgs> goalIsAchievedChanged;
    #endregion Fields

    #region Properties
    public ShellEnvironment Environment { get; private set; }
    #endregion Properties

    #region Events
    public event EventHandler<GoalEventArgs> GoalIsAchievedChanged
    {
      add
      {
        Contract.Requires<ArgumentNullException>(value != null, "value");

        this.goalIsAchievedChanged += value;
      }
      remove
      {
        this.goalIsAchievedChanged -= value;
      }
    }
    #endregion Events
    
    #region Methods
    [KnowledgeExecutionProhibited]
    public void Add(string name)
    {
      Contract.Requires<ArgumentNullException>(name != null, "name");
      Contract.Requires<ArgumentOutOfRangeException>(name.Length > 0, "name");

      // The goal is built with this collection's Environment, so every goal added by name shares
      // it; the Goal constructor repeats the name checks.
      this.Add(new Goal(this.Environment, name));
    }

    [KnowledgeExecutionProhibited]
    public void AddRange([SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Explicit checking omitted by design.")] IEnumerable<string> items)
    {
      // Names are added one at a time through Add(string), so a name that fails the checks partway
      // through leaves the earlier names already added.
      foreach (string name in items)
      {
        this.Add(name);
      }
    }

    public GoalCollection AsReadOnly()
    {
      GoalCollection result = new GoalCollection(this.Environment, this);
      return result;
    }

    public Goal GetVariableGoal(Variable variable)
    {
      Contract.Requires<ArgumentNullException>(variable != null, "variable");

      // Matching goes through Goal.Equals against a Variable, which means by name. SingleOrDefault
      // returns null when no goal matches and throws when more than one does.
      Goal result = this.SingleOrDefault(goal => goal.Equals(variable));
      return result;
    }

    public bool IsAllAchieved()
    {
      // Finds the first goal that is not achieved; an empty collection has none, so it counts as
      // all achieved.
      Goal result = this.FirstOrDefault(goal => !goal.IsAchieved);
      return result == null;
    }

    public void SetAllAchieved(bool isAchieved)
    {
      foreach (Goal goal in this)
      {
        // Each assignment that changes a goal raises that goal's event, which this collection
        // relays, so GoalIsAchievedChanged can fire once per changed goal.
        goal.IsAchieved = isAchieved;
      }
    }

    public void UpdateIsAchieved()
    {
      foreach (Goal goal in this)
      {
        goal.UpdateIsAchieved();
      }
    }

    public void Validate()
    {
      foreach (Goal goal in this)
      {
        goal.Validate();
      }
    }

    #region External methods
    protected override string GetKeyForItem(Goal item)
    {
      // The key is the goal name, the same value that Goal.Equals compares.
      return item.Name;
    }
    #endregion External methods

    #region ObjectCollection methods
    [KnowledgeExecutionProhibited]
    protected override void ClearItems()
    {
      // Every goal is unsubscribed before the base clears them, because once cleared they can no
      // longer be enumerated here.
      foreach (Goal goal in this)
      {
        goal.IsAchievedChanged -= this.ShellGoal_IsAchievedChanged;
      }

      base.ClearItems();
    }

    [KnowledgeExecutionProhibited]
    protected override void InsertItem(int index, Goal item)
    {
      item.IsAchievedChanged += this.ShellGoal_IsAchievedChanged;
      base.InsertItem(index, item);
    }

    [KnowledgeExecutionProhibited]
    protected override void RemoveItem(int index)
    {
      // The goal at index is read before the base removes it, while it is still there, so that it
      // can be unsubscribed.
      this[index].IsAchievedChanged -= this.ShellGoal_IsAchievedChanged;
      base.RemoveItem(index);
    }

    [KnowledgeExecutionProhibited]
    protected override void SetItem(int index, Goal item)
    {
      // The outgoing goal is unhooked and the incoming one hooked before the replacement, so only
      // current members stay subscribed.
      this[index].IsAchievedChanged -= this.ShellGoal_IsAchievedChanged;
      item.IsAchievedChanged += this.ShellGoal_IsAchievedChanged;
      base.SetItem(index, item);
    }
    #endregion ObjectCollection methods
    #endregion Methods

    #region Internal methods
    private void ShellGoal_IsAchievedChanged(object sender, EventArgs e)
    {
      Contract.Requires<ArgumentNullException>(sender != null, "sender");
      Contract.Requires<ArgumentNullException>(e != null, "e");

      // The cast holds because only Goal instances are ever subscribed to this handler.
      this.onGoalIsAchievedChanged((Goal)sender);
    }

    private void onGoalIsAchievedChanged(Goal goal)
    {
      Contract.Requires<ArgumentNullException>(goal != null, "goal");

      GoalEventArgs e = new GoalEventArgs(goal);
      EventHandler<GoalEventArgs> handler = this.goalIsAchievedChanged;

      if (handler != null)
      {
        handler(this, e);
      }
    }
    #endregion Internal methods
  }
}
