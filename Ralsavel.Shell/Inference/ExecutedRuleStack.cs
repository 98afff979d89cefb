using System;
using System.Collections.Generic;
using System.Linq;
using Ralsavel.ObjectModel;

namespace Ralsavel.Shell.Inference
{
    /// <summary>
    /// Предоставляет LIFO (last-in, first-out) группу записей <see cref="ExecutedRule"/>. 
    /// Класс не наследуется.
    /// </summary>
    public sealed class ExecutedRuleStack : ObjectStack<ExecutedRule>
    {
        /// <summary>
        /// Returns the largest group length to try. For example, with 10 records and a threshold of
        /// 3, the result is 10 / 3 = 3, capped by a set maximum. The threshold is never 0 here,
        /// because FindCircularity returns before calling this when the search is off.
        /// </summary>
        private int getGroupLengthThreshold(CircularityParameters circularityParameters)
        {
            // A maximum of exactly 1 skips the division, so only single-rule repeats are looked
            // for.
            if (circularityParameters.MaxGroupLengthThreshold == 1)
            {
                return 1;
            }
            int result = this.Count / circularityParameters.CircularityThreshold;
            if (!circularityParameters.IsLengthThresholdSet)
            {
                return result;
            }
            return Math.Min(result, circularityParameters.MaxGroupLengthThreshold);
        }
        /// <summary>
        /// Checks that the group of groupLength records starting at firstRule repeats
        /// circularityThreshold times in a row. For example, with length 2 and threshold 3, record 0
        /// is compared with records 2 and 4, and record 1 with records 3 and 5.
        /// </summary>
        private static bool isCircularityFound(List<ExecutedRule> rules, int circularityThreshold, int firstRule,
            int groupLength)
        {
            for (int i = 0; i < groupLength; i++)
            {
                int currentRule = firstRule + i;
                for (int k = 1; k < circularityThreshold; k++)
                {
                    int rule = currentRule + k * groupLength;
                    // Only rule names are compared, so the same rule in different steps still
                    // counts as a repeat.
                    if (!string.Equals(rules[currentRule].RuleName, rules[rule].RuleName))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Counts how many records at the start of the list share the StepId of record 0, which is
        /// treated as the most recent step. The list must not be empty.
        /// </summary>
        private static int getLastStepRulesCount(List<ExecutedRule> rules)
        {
            long step = rules[0].StepId;
            int lastRulesCount = 1;
            for (int i = 1; i < rules.Count; i++)
            {
                if (rules[i].StepId != step)
                {
                    break;
                }
                lastRulesCount++;
            }
            return lastRulesCount;
        }
        /// <summary>
        /// Counts the step changes among the first lastRulesCount records. Equal StepIds are
        /// assumed to be adjacent, so this equals the number of distinct steps.
        /// </summary>
        private static int getStepsCount(List<ExecutedRule> rules, int lastRulesCount)
        {
            long step = rules[0].StepId;
            int stepsCount = 1;
            for (int i = 1; i < lastRulesCount; i++)
            {
                long currentStep = rules[i].StepId;
                if (currentStep != step)
                {
                    step = currentStep;
                    stepsCount++;
                }
            }
            return stepsCount;
        }
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="ExecutedRuleStack"/>
        /// <paramref>по существующим записям</paramref>.
        /// </summary>
        /// <param name="items">Объекты <see cref="ExecutedRule"/>, из которых создается стек.</param>
        /// <param name="isReadOnly">Если значение равно <b>true</b>, добавление новой записи в
        /// стек будет невозможно; в противном случае - <b>false</b>.</param>
        public ExecutedRuleStack(IEnumerable<ExecutedRule> items = null, bool isReadOnly = false)
            : base(items, isReadOnly)
        { }
        /// <summary>
        /// Устанавливает наличие циклов в правилах логического вывода, записанных в стек.
        /// </summary>
        /// <param name="circularityParameters">Параметры, которые определяют поиск цикла.</param>
        /// <returns>Количество шагов логического вывода, которые содержат информацию о выполнении
        /// циклических правил, начиная с последнего правила; значение равное 0 - в случае, если цикл
        /// не обнаружен.</returns>
        /// <exception cref="ArgumentNullException">Параметр <paramref>circularityParameters</paramref>
        /// не задан.</exception>
        public int FindCircularity(CircularityParameters circularityParameters)
        {
            if (ReferenceEquals(circularityParameters, null))
            {
                throw new ArgumentNullException("circularityParameters");
            }
            // With fewer than two records no repeat can exist. A threshold of 0 means the search
            // is switched off.
            if ((this.Count < 2) || (!circularityParameters.IsCircularityFindRequired))
            {
                return 0;
            }
            int maxGroupLength = getGroupLengthThreshold(circularityParameters);
            // A result of 0 happens when Count is below the threshold, so there are too few
            // records for even one full repeat.
            if (maxGroupLength < 1)
            {
                return 0;
            }
            // The list copy takes the stack's enumeration order, so index 0 is the latest record.
            List<ExecutedRule> reverseRules = new List<ExecutedRule>(this);
            int lastStepRulesCount = getLastStepRulesCount(reverseRules);
            int circularityThreshold = circularityParameters.CircularityThreshold;
            // Shorter groups are tried first, so the smallest repeating pattern wins.
            for (int groupLength = 1; groupLength <= maxGroupLength; groupLength++)
            {
                int circularityThresholdLength = groupLength * circularityThreshold;
                // A candidate must start inside the latest step, so that an older loop that has
                // already ended is not reported. The second bound keeps the last compared index,
                // firstRule + threshold*groupLength - 1, inside the list.
                int upperBound = Math.Min(lastStepRulesCount, reverseRules.Count - circularityThresholdLength + 1);
                for (int firstRule = 0; firstRule < upperBound; firstRule++)
                {
                    if (isCircularityFound(reverseRules, circularityThreshold, firstRule, groupLength))
                    {
                        // Reports how many steps, counted back from the latest, cover the whole
                        // repeated span. RemoveLastSteps can then drop exactly those steps.
                        return getStepsCount(reverseRules, firstRule + circularityThresholdLength);
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Возвращает количество правил последнего шага логического вывода.
        /// </summary>
        /// <returns>Количество правил последнего шага логического вывода.</returns>
        public int GetLastStepCount()
        {
            List<ExecutedRule> reverseRules = new List<ExecutedRule>(this);
            if (reverseRules.Count == 0)
            {
                return 0;
            }
            return getLastStepRulesCount(reverseRules);
        }
        /// <summary>
        /// Удаляет указанное количество шагов логического вывода, начиная с последнего шага.
        /// </summary>
        /// <param name="count">Количество шагов логического вывода, которые будут удалены.</param>
        public void RemoveLastSteps(int count)
        {
            // The count of the last step is recomputed after every removal, because each step can
            // hold a different number of records. A count of zero or less removes nothing.
            for (int i = 0; i < count; i++)
            {
                int lastStepCount = GetLastStepCount();
                // The stack has emptied before count steps were removed.
                if (lastStepCount <= 0)
                {
                    break;
                }
                RemoveLast(lastStepCount);
            }
        }
        /// <summary>
        /// Добавляет указанный объект в стек перед всеми существующими записями.
        /// </summary>
        /// <param name="item">Новый объект <see cref="ExecutedRule"/>.</param>
        /// <exception cref="ArgumentNullException"><paramref>item</paramref> равен ссылке <b>null</b>.</exception>
        protected override void PushItem(ExecutedRule item)
        {
            // A null entry would later fail when its RuleName or StepId is read during the search.
            if (ReferenceEquals(item, null))
            {
                throw new ArgumentNullException("item");
            }
            base.PushItem(item);
        }
    }
}
