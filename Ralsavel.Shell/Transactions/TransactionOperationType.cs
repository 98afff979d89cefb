namespace Ralsavel.Shell.Transactions
{
	/// <summary>
	/// Типы операций с транзакцией.
	/// </summary>
	public enum TransactionOperationType
	{
		/// <summary>
		/// Начало транзакции.
		/// </summary>
		Start,
		/// <summary>
		/// Матод в процессе выполнения отката.
		/// </summary>
		Rollbacking,
		/// <summary>
		/// Откат транзакции выполнен.
		/// </summary>
		Rollbacked
	}
}
