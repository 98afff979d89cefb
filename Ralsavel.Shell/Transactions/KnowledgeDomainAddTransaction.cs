namespace Ralsavel.Shell.Transactions
{
	/// <summary>
    /// Представляет транзакцию изменения предметной области на добавление в коллекцию.
	/// </summary>
    public sealed class KnowledgeDomainAddTransaction : KnowledgeAddTransaction<KnowledgeDomain>
	{
		/// <summary>
        /// Инициализирует новый экземпляр класса с указанными параметрами.
		/// </summary>
        public KnowledgeDomainAddTransaction(TransactionStack linkedTransactionStack, ShellEnvironment environment, KnowledgeCollection<KnowledgeDomain> knowledgeCollection, KnowledgeDomain item) : base (linkedTransactionStack, environment, knowledgeCollection, item)
		{
		}
        /// <summary>
        /// Получает название действия, производимого с элементом знаний.
        /// </summary>
        protected override string ActionName
        {
            get
            {
                // Replaces the generic add wording for domains.
                return "Включена";
            }
        }
        /// <summary>
        /// Получает имя типа элемента знаний.
        /// </summary>
        protected override string GetTypeName()
        {
            // Overrides the type name used with ActionName when the transaction is described.
            return "предметная область";
        }
	}
}
