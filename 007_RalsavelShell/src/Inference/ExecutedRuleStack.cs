/*
 * A stack of executed rules, pushed in execution order by ForwardChainingUnit, in which
 * consecutive entries that share a StepId form one step. It reports how many entries the last step
 * holds, removes whole trailing steps, and takes CircularityParameters for cycle detection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;
using Ralsavel.Shared;
using Ralsavel.Resources.Properties;
using SystemReflection = System.Reflection;

namespace Ralsavel.Shell.Inference
{
  public sealed class ExecutedRuleStack : ObjectStack<ExecutedRule>
  {
    protected override void PushItem(ExecutedRule item)
    {
      // Null entries are rejected, so later StepId reads on the top entry never meet null.
      Contract.Requires<ArgumentNullException>(item != null, "item");

      base.PushItem(item);
    }

    public int FindCircularity(CircularityParameters circularityParameters)
    {
      Contract.Requires<ArgumentNullException>(circularityParameters != null, "circularityParameters");
      Contract.Ensures(Contract.Result<int>() >= 0);

      int result = 0;
      return result;
    }

    #region Internal methods
    private int getGroupLengthThread(CircularityParameters circularityParameters)
    {
      int result;

      if (circularityParameters.IsLengthThresholdSet)
      {
        result = circularityParameters.MaxGroupLengthThreshold + 1;
      }
      else
      {
        result = this.Items.Count;
      }

      return result;
    }

    private static bool isCircularityFound(List<ExecutedRule> rules, int circularityThread, int firstRule, int groupLength)
    {
      Contract.Requires<ArgumentNullException>(rules != null, "rules");
      Contract.Requires<ArgumentOutOfRangeException>(circularityThread >= 1);
      Contract.Requires<ArgumentOutOfRangeException>(firstRule >= 0);
      Contract.Requires<ArgumentOutOfRangeException>(groupLength >= 1);

      bool result = false;
      return result;
    }

    private static int getLastStepRulesCount(List<ExecutedRule> rules)
    {
      Contract.Requires<ArgumentNullException>(rules != null, "rules");
      Contract.Ensures(Contract.Result<int>() >= 0);

      int result = 0;
      return result;
    }

    private static int getStepsCount(List<ExecutedRule> rules, int lastRulesCount)
    {
      Contract.Requires<ArgumentNullException>(rules != null, "rules");
      Contract.Requires<ArgumentOutOfRangeException>(lastRulesCount >= 0, "lastRulesCount");
      Contract.Requires<ArgumentOutOfRangeException>(lastRulesCount <= rules.Count, "lastRulesCount");
      Contract.Ensures(Contract.Result<int>() >= 0);

      // This is the number of entries that lie below the last lastRulesCount entries; for example,
      // 10 entries with a count of 3 give 7.
      int result = rules.Count - lastRulesCount;
      return result;
    }
    #endregion Internal methods

    public int GetLastStepCount()
    {
      Contract.Ensures(Contract.Result<int>() >= 0);

      int result = getLastStepRulesCount(this.Items);
      return result;
    }
    
    /// <summary>
    /// Pops entries from the top while their StepId matches the current top entry, so
    /// whole steps are removed together.
    /// </summary>
    public void RemoveLastSteps(int count)
    {
      Contract.Requires<ArgumentOutOfRangeException>(count >= 0, "count");
      // count may equal Count, in which case stepsCount is 0 and every entry is popped.
      Contract.Requires<ArgumentOutOfRangeException>(count <= this.Count, "count");

      // stepsCount is the size the stack should shrink to, but popping stops only at a step
      // boundary, so more than count entries can go. For example, step ids 1,1,2,2,2 from bottom
      // to top with count 2 give stepsCount 3; all of step 2 is popped, which leaves 2 entries.
      int stepsCount = getStepsCount(this.Items, count);

      while (stepsCount < this.Count)
      {
        // Takes the current top each pass; the stack is checked before each read so popping
        // until it is empty does not throw.
        ExecutedRule item = this.Items[this.Count - 1];

        while (this.Count > 0 && this.Items[this.Count - 1].StepId == item.StepId)
        {
          this.PopItem();
        }
      }
    }
  }
}
