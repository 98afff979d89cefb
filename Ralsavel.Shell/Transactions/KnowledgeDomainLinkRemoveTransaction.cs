/*
 * Records the removal of a knowledge-domain link from a collection in a transaction stack. Rolling
 * the transaction back re-adds the same link through the shared link-transaction base.
 */
namespace Ralsavel.Shell.Transactions
{
	public sealed class KnowledgeDomainLinkRemoveTransaction : KnowledgeDomainLinkTransaction
	{
		public KnowledgeDomainLinkRemoveTransaction(TransactionStack linkedTransactionStack, ShellEnvironment environment, KnowledgeDomainLinkCollection knowledgeDomainLinkCollection, KnowledgeDomainLink item)
			: base(linkedTransactionStack, environment, knowledgeDomainLinkCollection, item)
		{
		}

		protected override string ActionName
		{
			get { return "Исключена"; }
		}

		protected override void rollback()
		{
			// Undoing a removal puts the link back.
			AddItem();
		}
	}
}
