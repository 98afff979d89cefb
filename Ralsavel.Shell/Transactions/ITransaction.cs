using Ralsavel.Shell.Messages;

namespace Ralsavel.Shell.Transactions
{
	/// <summary>
	/// Представляет транзакцию, откатываемой операции над значением переменной.
	/// </summary>
	public interface ITransaction : IMessageProvider
	{
		/// <summary>
		/// Получает значение, определяющие, было ли выполнено изменение переменной.
		/// </summary>
		bool IsCommited { get; }

		/// <summary>
		/// Откатывает установку переменной в истории.
		/// </summary>
		[KnowledgeExecutionProhibited]
		void Rollback();
	}
}
