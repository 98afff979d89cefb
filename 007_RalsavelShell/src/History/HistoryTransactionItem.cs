/*
 * Turns a transaction history entry into text: either the operation name alone, or that name
 * followed by a newline and the transaction's own message, for example "Start" above the
 * transaction text.
 */
using Ralsavel.Shell.Transactions;

namespace Ralsavel.Shell.History
{
    public sealed class HistoryTransactionItem : HistorySpecifiedMessageItem<TransactionOperationType>
    {
        public static string GetTransactionOperation(TransactionOperationType operationType)
        {
            return operationType.ToString();
        }

        public static string GetTransactionMessage(ITransaction transaction, TransactionOperationType messageType)
        {
            return GetTransactionOperation(messageType) + System.Environment.NewLine + transaction.GetMessage();
        }
    }
}
