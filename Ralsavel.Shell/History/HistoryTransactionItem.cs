/*
 * Builds a history record for a transaction operation. The constructor gets its text from
 * GetTransactionMessage, which puts a fixed caption for the operation in front of the
 * transaction's own message. The operation type goes to the base class as the record's specifier,
 * and the message type is always Info.
 */
using Ralsavel.Shared;
using Ralsavel.Shell.Transactions;

namespace Ralsavel.Shell.History
{
    /// <summary>
    /// Запись истории о транзакции (начало, откат).
    /// </summary>
    public sealed class HistoryTransactionItem : HistorySpecifiedMessageItem<TransactionOperationType>
    {
        /// <summary>
        /// Null unless the record was created in Full mode; other modes keep only the text.
        /// </summary>
        public ITransaction Transaction { get; private set; }

        /// <summary>
        /// A null transaction throws ArgumentNullException from GetTransactionMessage before the
        /// base constructor runs.
        /// </summary>
        public HistoryTransactionItem(Step step, HistoryMode mode, ITransaction transaction, TransactionOperationType operationType)
            : base(step, mode, GetTransactionMessage(transaction, operationType), HistoryMessageType.Info, operationType)
        {
            // As with the other items, the object itself is kept only in Full mode.
            if (mode == HistoryMode.Full)
                Transaction = transaction;
        }

        public static string GetTransactionOperation(TransactionOperationType operationType)
        {
            switch (operationType)
            {
                case TransactionOperationType.Start:
                    return "Транзакция начата:";
                case TransactionOperationType.Rollbacking:
                    return "Выполняется откат транзакции:";
                case TransactionOperationType.Rollbacked:
                    return "Выполнен откат транзакции:";
                default:
                    // An operation without a caption falls back to the name of its enum member.
                    return operationType.ToString();
            }
        }

        public static string GetTransactionMessage(ITransaction transaction, TransactionOperationType messageType)
        {
            if (ReferenceEquals(transaction, null))
                throw new System.ArgumentNullException("transaction");
            // The caption and the transaction's message are joined by the platform line break.
            return GetTransactionOperation(messageType) + System.Environment.NewLine + transaction.GetMessage();
        }
    }
}
