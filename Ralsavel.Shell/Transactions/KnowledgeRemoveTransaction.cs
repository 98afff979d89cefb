/*
 * Records that a knowledge item was removed from a knowledge collection. Rolling it back adds the
 * item to that collection again.
 */
namespace Ralsavel.Shell.Transactions
{
    public class KnowledgeRemoveTransaction<T>
        : KnowledgeTransaction<T>
        where T : Knowledge
    {
#region Constructors

        public KnowledgeRemoveTransaction(TransactionStack linkedTransactionStack, ShellEnvironment environment, KnowledgeCollection<T> knowledgeCollection, T item)
            : base(linkedTransactionStack, environment, knowledgeCollection, item)
        {
        }

#endregion

        /// <summary>
        /// Used as the opening words of the message that CollectionTransaction.getMessage builds.
        /// </summary>
        protected override string ActionName
        {
            get { return "Из коллекции удалено"; }
        }

        protected override void rollback()
        {
            // Reverses the removal through AddItem, which re-adds Item to ItemCollection inside
            // the environment's "ForbidTransactions" execution mode.
            AddItem();
        }
    }
}
