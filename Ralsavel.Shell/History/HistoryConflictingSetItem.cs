/*
 * Records a history entry for an event about a conflicting set. The message text is built from the
 * set before the base constructor runs. GetTypeString is static because it is called in the base
 * constructor's argument list, where instance members are not available. The set itself is kept on
 * the entry only in full history mode.
 */
using System;
using System.Linq;
using Ralsavel.Shared;
using Ralsavel.Shell.Inference;

namespace Ralsavel.Shell.History
{
    /// <summary>
    /// Запись истории о конфликтном наборе.
    /// </summary>
    public sealed class HistoryConflictingSetItem : HistorySpecifiedMessageItem<HistoryConflictingSetType>
    {
        /// <summary>
        /// This stays null unless the mode is Full, while the message text is kept in every mode.
        /// </summary>
        public ConflictingSet ConflictingSet { get; private set; }

        public HistoryConflictingSetItem(Step step, HistoryMode mode, HistoryConflictingSetType conflictingSetType, ConflictingSet conflictingSet)
            : base(step, mode, GetTypeString(conflictingSetType, conflictingSet), HistoryMessageType.Info, conflictingSetType)
        {
            if (mode == HistoryMode.Full)
                ConflictingSet = conflictingSet;
        }

        public static string GetTypeString(HistoryConflictingSetType conflictingSetType, ConflictingSet conflictingSet)
        {
            // The null check runs before the switch, so even the unknown-type message needs a set.
            if (ReferenceEquals(conflictingSet, null))
                throw new ArgumentNullException("conflictingSet");
            switch (conflictingSetType)
            {
                case HistoryConflictingSetType.Create:
                    // Rule names are each put in double quotes and joined with a comma and a
                    // space, in the order of conflictingSet.Rules. For rules A and B the list
                    // reads "A", "B".
                    return String.Format("Создан конфликтный набор из продукций: {0}.",
                        String.Join(", ", conflictingSet.Rules.Select(rule => "\"" + rule.Name + "\"")));
                default:
                    return "Неизвестная ситуация с конфликтным набором.";
            }
        }
    }
}
