namespace Ralsavel.Shell.Transactions
{
	/// <summary>
	/// Предоставляет базовый класс для всех транзакций с коллекцией ссылок на предметные области.
	/// </summary>
	public abstract class KnowledgeDomainLinkTransaction : CollectionTransaction<KnowledgeDomainLink, KnowledgeDomainLinkCollection>
	{
		/// <summary>
		/// Возвращает строку наименования элемента. Необходим для создания сообщений.
		/// </summary>
		protected override string GetItemName(KnowledgeDomainLink item)
		{
			// The link text serves as the item name in messages.
			return item.Link;
		}
		
		/// <summary>
		/// Инициализирует новый экземпляр класса KnowledgeDomainLinkTransaction.
		/// </summary>
		protected KnowledgeDomainLinkTransaction(TransactionStack linkedTransactionStack, ShellEnvironment environment, KnowledgeDomainLinkCollection knowledgeDomainLinkCollection, KnowledgeDomainLink item)
			: base(linkedTransactionStack, environment, knowledgeDomainLinkCollection, item)
		{ }
		
		/// <summary>
		/// Возвращает строку наименования типа элемента коллекции ссылок на предметные области.
		/// Необходим для создания сообщений.
		/// </summary>
		protected override string GetTypeName()
		{
			// This is the type name shown in messages for link items.
			return "ссылка на предметную область";
		}
	}
}
