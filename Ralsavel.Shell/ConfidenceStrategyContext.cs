/*
 * Holds the registered aggregation and intersection strategies and the currently selected
 * ConfidenceStrategy, which combines five of them by role: statement aggregation, condition
 * aggregation, statement intersection, condition intersection and rule intersection. Every
 * selection path ends in the five-name Select. That method builds a new ConfidenceStrategy through
 * createStrategy by looking each name up in the two collections, and it replaces the current
 * strategy only when the new one differs. The narrower selectors fill the roles they leave
 * unchanged with the names of the current strategy's members. StrategySelected is raised after a
 * real change, except while BlockEvents is running an action.
 */
using System;
using System.Collections.Generic;

using Ralsavel.ObjectModel;

using Ralsavel.Shell.Strategics;
using Ralsavel.Shell.Strategics.Custom;

namespace Ralsavel.Shell
{
    public sealed class ConfidenceStrategyContext
    {
        #region Implementation

        /// <summary>
        /// Guard for the single-role selectors, which read the other role names from
        /// SelectedStrategy; throws RalsavelShellException when no strategy is selected.
        /// </summary>
        private void checkSelectedStrategy()
        {
            if(SelectedStrategy == null)
            {
                throw new RalsavelShellException("ConfidenceContextNotSelected");
            }
        }

        /// <summary>
        /// Validates the five names, then resolves the two aggregation roles in
        /// AggregationStrategyCollection and the three intersection roles in
        /// IntersectionStrategyCollection. Nothing in the context is changed here, so a failing
        /// lookup leaves SelectedStrategy as it was.
        /// </summary>
        private ConfidenceStrategy createStrategy(string statementAggregationStrategy,
            string conditionAggregationStrategy, string statementIntersectionStrategy,
            string conditionIntersectionStrategy, string ruleIntersectionStrategy)
        {
            if(statementAggregationStrategy == null)
            {
                throw new ArgumentNullException("statementAggregationStrategy");
            }
            if(conditionAggregationStrategy == null)
            {
                throw new ArgumentNullException("conditionAggregationStrategy");
            }
            if(statementIntersectionStrategy == null)
            {
                throw new ArgumentNullException("statementIntersectionStrategy");
            }
            if(conditionIntersectionStrategy == null)
            {
                throw new ArgumentNullException("conditionIntersectionStrategy");
            }
            if(ruleIntersectionStrategy == null)
            {
                throw new ArgumentNullException("ruleIntersectionStrategy");
            }

            var statementAggregation = AggregationStrategyCollection[statementAggregationStrategy];
            var conditionAggregation = AggregationStrategyCollection[conditionAggregationStrategy];
            var statementIntersection = IntersectionStrategyCollection[statementIntersectionStrategy];
            var conditionIntersection = IntersectionStrategyCollection[conditionIntersectionStrategy];
            var ruleIntersection = IntersectionStrategyCollection[ruleIntersectionStrategy];

            return new ConfidenceStrategy(statementAggregation, conditionAggregation, statementIntersection, conditionIntersection, ruleIntersection);
        }

        #endregion
        #region Interface

        /// <summary>
        /// True only while BlockEvents is running its action; onStrategySelected checks it to
        /// suppress StrategySelected.
        /// </summary>
        public bool BlockEventsMode { get; private set; }

        public StrategyCollection<IAggregationStrategy> AggregationStrategyCollection { get; private set; }

        public StrategyCollection<IIntersectionStrategy> IntersectionStrategyCollection { get; private set; }

        /// <summary>
        /// Set once by the constructor, and afterwards only by the five-name Select when the newly
        /// built strategy differs from it.
        /// </summary>
        public ConfidenceStrategy SelectedStrategy { get; private set; }

        /// <summary>
        /// Requires both strategy sequences and all five role names to be non-null; each name is
        /// resolved in the collection that matches its role.
        /// </summary>
        public ConfidenceStrategyContext(IEnumerable<IAggregationStrategy> aggregationStrategyCollection,
            IEnumerable<IIntersectionStrategy> intersectionStrategyCollection,
            string statementAggregationStrategy, string conditionAggregationStrategy,
            string statementIntersectionStrategy, string conditionIntersectionStrategy, string ruleIntersectionStrategy)
        {
            if(aggregationStrategyCollection == null)
            {
                throw new ArgumentNullException("aggregationStrategyCollection");
            }
            if(intersectionStrategyCollection == null)
            {
                throw new ArgumentNullException("intersectionStrategyCollection");
            }
            if(statementAggregationStrategy == null)
            {
                throw new ArgumentNullException("statementAggregationStrategy");
            }
            if(conditionAggregationStrategy == null)
            {
                throw new ArgumentNullException("conditionAggregationStrategy");
            }
            if(statementIntersectionStrategy == null)
            {
                throw new ArgumentNullException("statementIntersectionStrategy");
            }
            if(conditionIntersectionStrategy == null)
            {
                throw new ArgumentNullException("conditionIntersectionStrategy");
            }
            if(ruleIntersectionStrategy == null)
            {
                throw new ArgumentNullException("ruleIntersectionStrategy");
            }

            // The collections must exist before createStrategy runs, since it resolves the five
            // names against them.
            AggregationStrategyCollection = new StrategyCollection<IAggregationStrategy>(aggregationStrategyCollection, true);
            IntersectionStrategyCollection = new StrategyCollection<IIntersectionStrategy>(intersectionStrategyCollection, true);

            BlockEventsMode = false;

            var strategy = createStrategy(statementAggregationStrategy, conditionAggregationStrategy,
                statementIntersectionStrategy, conditionIntersectionStrategy, ruleIntersectionStrategy);

            // Assigned directly rather than through Select, so constructing the context raises no
            // StrategySelected event.
            SelectedStrategy = strategy;
        }

        public event EventHandler StrategySelected;

        /// <summary>
        /// Raises StrategySelected with empty arguments unless there are no subscribers or
        /// BlockEventsMode is set; a change made while events are blocked is not reported later.
        /// </summary>
        private void onStrategySelected()
        {
            if((StrategySelected != null) && !BlockEventsMode)
            {
                StrategySelected(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Central selector used by every other Select method. It always builds a fresh strategy
        /// from the names and compares it with the current one through Equals. If they differ, the
        /// new strategy becomes SelectedStrategy, the event fires and the new instance is returned.
        /// Otherwise the existing instance is kept and returned, so callers get the same object
        /// back when nothing changed.
        /// </summary>
        public ConfidenceStrategy Select(string statementAggregationStrategy, string conditionAggregationStrategy,
            string statementIntersectionStrategy, string conditionIntersectionStrategy, string ruleIntersectionStrategy)
        {
            var strategy = createStrategy(statementAggregationStrategy, conditionAggregationStrategy,
                statementIntersectionStrategy, conditionIntersectionStrategy, ruleIntersectionStrategy);

            if(!strategy.Equals(SelectedStrategy))
            {
                SelectedStrategy = strategy;

                onStrategySelected();

                return strategy;
            }
            else
            {
                return SelectedStrategy;
            }
        }

        /// <summary>
        /// Shorthand that uses one aggregation name for both aggregation roles and one intersection
        /// name for all three intersection roles: Select("A", "B") becomes Select("A", "A", "B",
        /// "B", "B").
        /// </summary>
        public ConfidenceStrategy Select(string aggregationStrategy, string intersectionStrategy)
        {
            return Select(aggregationStrategy, aggregationStrategy, intersectionStrategy, intersectionStrategy, intersectionStrategy);
        }

        /// <summary>
        /// Re-selects by the member names of the given strategy, so the stored strategy is rebuilt
        /// from this context's collections rather than being the passed instance.
        /// </summary>
        public ConfidenceStrategy Select(ConfidenceStrategy strategy)
        {
            if(strategy == null)
            {
                throw new ArgumentNullException("strategy");
            }

            return Select(strategy.StatementAggregationStrategy.Name, strategy.ConditionAggregationStrategy.Name,
                strategy.StatementIntersectionStrategy.Name, strategy.ConditionIntersectionStrategy.Name, strategy.RuleIntersectionStrategy.Name);
        }

        /// <summary>
        /// Replaces both aggregation roles with one name, keeps the current three intersection
        /// names, and requires a selected strategy.
        /// </summary>
        public ConfidenceStrategy SelectAggregation(string aggregationStrategy)
        {
            checkSelectedStrategy();

            return Select(aggregationStrategy, aggregationStrategy, SelectedStrategy.StatementIntersectionStrategy.Name,
                SelectedStrategy.ConditionIntersectionStrategy.Name, SelectedStrategy.RuleIntersectionStrategy.Name);
        }

        /// <summary>
        /// Replaces all three intersection roles with one name and keeps the current two
        /// aggregation names.
        /// </summary>
        public ConfidenceStrategy SelectIntersection(string intersectionStrategy)
        {
            checkSelectedStrategy();

            return Select(SelectedStrategy.StatementAggregationStrategy.Name, SelectedStrategy.ConditionAggregationStrategy.Name,
                intersectionStrategy, intersectionStrategy, intersectionStrategy);
        }

        /// <summary>
        /// Each single-role selector from here on changes only its own role and copies the other
        /// four names from SelectedStrategy, so the requested names differ from the current ones in
        /// at most that one role.
        /// </summary>
        public ConfidenceStrategy SelectStatementAggregation(string statementAggregationStrategy)
        {
            checkSelectedStrategy();

            return Select(statementAggregationStrategy, SelectedStrategy.ConditionAggregationStrategy.Name,
                SelectedStrategy.StatementIntersectionStrategy.Name, SelectedStrategy.ConditionIntersectionStrategy.Name,
                SelectedStrategy.RuleIntersectionStrategy.Name);
        }

        public ConfidenceStrategy SelectConditionAggregation(string conditionAggregationStrategy)
        {
            checkSelectedStrategy();

            return Select(SelectedStrategy.StatementAggregationStrategy.Name, conditionAggregationStrategy,
                SelectedStrategy.StatementIntersectionStrategy.Name, SelectedStrategy.ConditionIntersectionStrategy.Name,
                SelectedStrategy.RuleIntersectionStrategy.Name);
        }

        public ConfidenceStrategy SelectStatementIntersection(string statementIntersectionStrategy)
        {
            checkSelectedStrategy();

            return Select(SelectedStrategy.StatementAggregationStrategy.Name, SelectedStrategy.ConditionAggregationStrategy.Name,
                statementIntersectionStrategy, SelectedStrategy.ConditionIntersectionStrategy.Name,
                SelectedStrategy.RuleIntersectionStrategy.Name);
        }

        public ConfidenceStrategy SelectConditionIntersection(string conditionIntersectionStrategy)
        {
            checkSelectedStrategy();

            return Select(SelectedStrategy.StatementAggregationStrategy.Name, SelectedStrategy.ConditionAggregationStrategy.Name,
                SelectedStrategy.StatementIntersectionStrategy.Name, conditionIntersectionStrategy,
                SelectedStrategy.RuleIntersectionStrategy.Name);
        }

        public ConfidenceStrategy SelectRuleIntersection(string ruleIntersectionStrategy)
        {
            checkSelectedStrategy();

            return Select(SelectedStrategy.StatementAggregationStrategy.Name, SelectedStrategy.ConditionAggregationStrategy.Name,
                SelectedStrategy.StatementIntersectionStrategy.Name, SelectedStrategy.ConditionIntersectionStrategy.Name,
                ruleIntersectionStrategy);
        }
        
        /// <summary>
        /// Runs action with StrategySelected suppressed: selections made inside it still update
        /// SelectedStrategy but raise no event. The finally block clears the flag even when action
        /// throws, so events resume afterwards.
        /// </summary>
        public void BlockEvents(ConfidenceStrategyBlockAction action)
        {
            if(action == null)
            {
                throw new ArgumentNullException("action");
            }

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
        
        /// <summary>
        /// Builds a context with four aggregation and four intersection strategies and an initial
        /// selection given by name. The condition aggregation role uses
        /// AggregationStrategy1.StrategyName, and the other four roles use literal names that are
        /// resolved in the same collections.
        /// </summary>
        public static ConfidenceStrategyContext CreateStandartContext()
        {
            var aggregationStrategyCollection = new IAggregationStrategy[]
            {
                new AggregationStrategy1(),
                new AggregationStrategy2(),
                new AggregationStrategy3(),
                new AggregationStrategy4(),
            };

            var intersectionStrategyCollection = new IIntersectionStrategy[]
            {
                new IntersectionStrategy1(),
                new IntersectionStrategy2(),
                new IntersectionStrategy3(),
                new IntersectionStrategy4(),
            };

            return new ConfidenceStrategyContext(aggregationStrategyCollection, intersectionStrategyCollection,
                "Strategy2", AggregationStrategy1.StrategyName,
                "Strategy2", "Strategy1", "Strategy2");
        }

        #endregion

    }

}
