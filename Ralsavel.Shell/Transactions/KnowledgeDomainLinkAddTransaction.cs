/*
 * Transaction recorded when a knowledge domain link is added; undoing it takes the link back out
 * of its collection.
 */
namespace Ralsavel.Shell.Transactions {
	public sealed class KnowledgeDomainLinkAddTransaction : KnowledgeDomainLinkTransaction {
		public KnowledgeDomainLinkAddTransaction(TransactionStack linkedTransactionStack, ShellEnvironment environment, KnowledgeDomainLinkCollection knowledgeDomainLinkCollection, KnowledgeDomainLink item)
			: base(linkedTransactionStack, environment, knowledgeDomainLinkCollection, item) {
		}

        protected override string ActionName {
            get { return "Включена"; }
        }

        /// <summary>
        /// Undoing an addition removes the same item through the base class's RemoveItem.
        /// </summary>
        protected override void rollback() {
            RemoveItem();
		}
    }
}
