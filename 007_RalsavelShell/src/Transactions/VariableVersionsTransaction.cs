/*
 * Transaction on a variable whose value is a collection of versions. Rollback empties that
 * collection and refills it from the saved versions. The message shows the variable's name, its
 * type keyword, its current value and its limit metadata.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Ralsavel.ObjectModel;
using Ralsavel.Shared;
using Ralsavel.Shell.Metadata;

namespace Ralsavel.Shell.Transactions
{
    public sealed class VariableVersionsTransaction : VariableTransactionBase
    {
        /// <summary>
        /// Clearing and refilling in place keeps the same collection object the variable already
        /// holds, instead of assigning a new value.
        /// </summary>
        protected override void rollback()
        {
            ((Collection<VariableVersion>)this.VariablesSet.LinkedVariable.Value).Clear();
            ((Collection<VariableVersion>)this.VariablesSet.LinkedVariable.Value).AddRange(this.SavedValue);
        }

        protected override string getMessage()
        {
            string name = this.VariablesSet.LinkedVariable.Name;
            string variableType = this.VariablesSet.LinkedVariable.VariableType.DefaultTypeKeyword;
            object value = null;

            // Versions are copied to an array so the message can cover none, one or many: more
            // than one passes the whole array, one passes that single version, and none passes the
            // null text.
            var items = this.VariablesSet.LinkedVariable.Value.Cast<object>().ToArray();

            if (items.Length > 1)
            {
                value = items;
            }
            else if(items.Length == 1)
            {
                value = items[0];
            }
            else
            {
                value = Strings.TextNull;
            }

            var metadata = this.LinkedObject.Metadata.GetItemsToString(meta => meta[ShellMetadata.LimitMetadataName], Strings.HistoryVariableMetadata);

            string message = this.GetTemplateMessage(
                Strings.HistoryVariableVersionsTransactionMessageTemplate,
                Strings.HistoryVariableVersionsTransactionStartMessageTemplate,
                Strings.HistoryVariableVersionsTransactionRollbackingMessageTemplate,
                Strings.HistoryVariableVersionsTransactionRollbackedMessageTemplate,
                name, variableType, value, metadata);

            return message;
        }
    }
}
