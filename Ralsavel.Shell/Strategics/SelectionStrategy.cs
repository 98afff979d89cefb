/*
 * Base for selection strategies, which pick and run rules from a conflicting set. ApplyStrategy
 * rejects a null set and replaces a null subclass result with an empty unsuccessful one, so
 * callers always receive a result object. ApplySpecStrategy is a shared routine with two phases:
 * it runs rules until one executes, then collects the variables that rule set, and from then on
 * runs only rules that containsAll accepts against those variables, filtering them with contains.
 */
using System;
using System.Collections.Generic;

using Ralsavel.ObjectModel;
using Ralsavel.Shell.Inference;

namespace Ralsavel.Shell.Strategics
{
    public interface ISelectionStrategy : IStrategy
    {
        SelectionStrategyResult ApplyStrategy(ConflictingSet conflictingSet);
    }

    public abstract class SelectionStrategy
        : Strategy, ISelectionStrategy
    {
        protected SelectionStrategy(string name)
            : base(name)
        {
        }

        protected abstract SelectionStrategyResult applyStrategy(ConflictingSet conflictingSet);

        public SelectionStrategyResult ApplyStrategy(ConflictingSet conflictingSet)
        {
            if (ReferenceEquals(conflictingSet, null))
                throw new ArgumentNullException("conflictingSet");
            SelectionStrategyResult res = applyStrategy(conflictingSet);
            // Normalises a null result, so callers never need a null check.
            if (ReferenceEquals(res, null))
                return new SelectionStrategyResult(null, false);
            return res;
        }

        #region Спец-методы

        /// <summary>
        /// Before any rule executes, each selected rule runs plainly. After the first executed
        /// rule, a rule runs only if containsAll accepts it with the collected variables; otherwise
        /// it is delayed. Example: A executes via Then and sets x. Later, B runs only if
        /// containsAll(B, [x]) is true, using the filter r =&gt; contains(r, [x]); if not, B is
        /// delayed. Delayed rules are returned to the set at the end.
        /// </summary>
        protected internal static SelectionStrategyResult ApplySpecStrategy(ConflictingSet conflictingSet, Func<Rule, IEnumerable<string>, bool> contains, Func<Rule, IEnumerable<string>, bool> containsAll)
        {
            bool hasYetExecutedRule = false;
            var ruleExecutionCollection = new RuleExecutionCollection(null, false);
            var specVariables = new List<string>();
            bool isSpecMode = false;
            Predicate<Rule> containsSpecVariables = null;
            while (conflictingSet.HasUnselectedRules)
            {
                var rule = conflictingSet.SelectNextRule();
                if (isSpecMode == false || containsAll(rule, specVariables))
                {
                    RuleExecutionType? execType;
                    if (isSpecMode == false)
                    {
                        execType = Rule.Execute(rule);
                    }
                    else
                    {
                        // The filter is created on first use and then reused. It captures the
                        // specVariables list itself rather than a copy of its contents.
                        execType = Rule.Execute(rule, containsSpecVariables ?? (containsSpecVariables = r => contains(r, specVariables)));
                    }
                    bool executed = execType.HasValue;
                    // A canceled rule is not recorded and cannot switch the routine into spec
                    // mode, even if it returned a value.
                    if (rule.IsExecutionCanceled == false)
                    {
                        ruleExecutionCollection.Add(rule, executed);
                        // Only the first executed rule supplies spec variables. Rules executed
                        // later are recorded but add nothing to the list.
                        if (executed && isSpecMode == false)
                        {
                            AddSpecVariables(execType.Value, specVariables, rule);
                            isSpecMode = true;
                            hasYetExecutedRule = true;
                        }
                    }
                }
                else
                    conflictingSet.DelayLastRule();
                // An interruption on the rule's set ends the loop early. The delayed rules are
                // still returned below.
                if (rule.RuleSet.IsInterruptionStateSet())
                    break;
            }
            // Runs after the loop on every exit path, including interruption, so no delayed rule
            // is lost from the set.
            conflictingSet.ReturnDelayedRules();
            return new SelectionStrategyResult(ruleExecutionCollection, hasYetExecutedRule);
        }

        protected internal static void AddSpecVariables(RuleExecutionType ruleExecutionType, List<string> specVariables, Rule rule)
        {
            // Then adds ThenSetVariables, Else adds ElseSetVariables, and ThenElse adds
            // AllSetVariables. Any other value adds nothing.
            switch (ruleExecutionType)
            {
                case RuleExecutionType.Then:
                    specVariables.AddRange(rule.ThenSetVariables);
                    break;
                case RuleExecutionType.Else:
                    specVariables.AddRange(rule.ElseSetVariables);
                    break;
                case RuleExecutionType.ThenElse:
                    specVariables.AddRange(rule.AllSetVariables);
                    break;
            }

        }

        #endregion
    }
}
