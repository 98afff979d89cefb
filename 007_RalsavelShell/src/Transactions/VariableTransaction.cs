/*
 * Transaction on a single variable's value. Rollback writes the saved value back into the linked
 * variable, and the message reports the variable's name, its current value and its limit metadata
 * through the four templates.
 */
using Ralsavel.Shared;
using Ralsavel.Shell.Metadata;

namespace Ralsavel.Shell.Transactions
{
    public class VariableTransaction : VariableTransactionBase
    {
        protected override string getMessage()
        {
            // The lambda selects the limit entry from each metadata item, and the variable
            // metadata template formats the result.
            var metadata = this.LinkedObject.Metadata.GetItemsToString(meta => meta[ShellMetadata.LimitMetadataName], Strings.HistoryVariableMetadata);

            string message = this.GetTemplateMessage(
                Strings.HistoryVariableTransactionMessageTemplate,
                Strings.HistoryVariableTransactionStartMessageTemplate,
                Strings.HistoryVariableTransactionRollbackingMessageTemplate,
                Strings.HistoryVariableTransactionRollbackedMessageTemplate,
                this.VariablesSet.LinkedVariable.Name,
                this.VariablesSet.LinkedVariable.Value.ToString(),
                metadata);

            return message;
        }

        protected override void rollback()
        {
            this.VariablesSet.LinkedVariable.Value = this.SavedValue;
        }
    }
}
