/*
 * A named goal tied to a shell environment, whose achieved flag raises IsAchievedChanged only when
 * its value actually changes. Equality and hashing use the name alone. A goal also compares equal
 * to a Variable with the same name, and GoalCollection.GetVariableGoal relies on that.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace Ralsavel.Shell
{
  public sealed class Goal
  {
    #region Fields
    private bool isAchieved;
    private EventHandler isAchievedChanged;
    #endregion Fields

    #region Constructors
    public Goal(ShellEnvironment environment, string name)
    {
      Contract.Requires<ArgumentNullException>(environment != null, "environment");
      Contract.Requires<ArgumentNullException>(name != null, "name");
      Contract.Requires<ArgumentOutOfRangeException>(name.Length > 0, "name");

      this.Environment = environment;
      this.Name = name;
    }
    #endregion Constructors

    #region Properties
    public string Name { get; private set; }

    public ShellEnvironment Environment { get; private set; }

    [KnowledgeExecutionProhibited]
    public bool IsAchieved
    {
      get
      {
        return this.isAchieved;
      }
      set
      {
        // Assigning the current value returns early, so handlers see only real transitions; for
        // example, setting false on a goal that is already false raises nothing.
        if (this.isAchieved == value)
        {
          return;
        }

        this.isAchieved = value;
        this.onIsAchievedChanged();
      }
    }
    #endregion Properties

    #region Events
    public event EventHandler IsAchievedChanged
    {
      add
      {
        // A null handler is rejected when it subscribes rather than being silently ignored.
        Contract.Requires<ArgumentNullException>(value != null, "value");

        this.isAchievedChanged += value;
      }
      remove
      {
        this.isAchievedChanged -= value;
      }
    }
    #endregion Events
    
    #region Methods
    public void UpdateIsAchieved()
    {
    }

    public void Validate()
    {
    }
    #endregion Methods

    public override int GetHashCode()
    {
      // The hash comes from Name alone, matching Equals, so two goals with the same name hash
      // alike whatever their environment.
      int result = this.Name.GetHashCode();
      return result;
    }

    public override bool Equals(object obj)
    {
      bool result;
      Goal goal = obj as Goal;

      if (goal != null)
      {
        result = this.Name == goal.Name;
      }
      else
      {
        Variable variable = obj as Variable;
        result = variable != null && variable.Name == this.Name;
      }

      return result;
    }

    public override string ToString()
    {
      string result = this.Name;
      return result;
    }

    #region Internal methods
    private void onIsAchievedChanged()
    {
      // The delegate is copied to a local, so the null check and the invocation work on the same
      // delegate even if a handler is removed in between.
      EventHandler handler = this.isAchievedChanged;

      if (handler != null)
      {
        handler(this, EventArgs.Empty);
      }
    }
    #endregion Internal methods
  }
}
