namespace Ralsavel.Shell.Transactions
{
	/// <summary>
	/// Пустая транзакция: отметка в стеке транзакций, откат которой ничего не меняет.
	/// </summary>
	public sealed class FakeTransaction : Transaction
	{
		public FakeTransaction(TransactionStack linkedTransactionStack)
			: base(linkedTransactionStack)
		{
		}

		protected override void rollback()
		{
		}

		protected override string getMessage()
		{
			return "Пустая транзакция.";
		}
	}
}
