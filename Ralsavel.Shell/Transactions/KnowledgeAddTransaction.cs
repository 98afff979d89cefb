namespace Ralsavel.Shell.Transactions
{
    /// <summary>
    /// Представляет транзакцию изменения элемента знаний на добавление в коллекцию.
    /// </summary>
    public class KnowledgeAddTransaction<T> : KnowledgeTransaction<T> where T : Knowledge
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса с указанными параметрами.
        /// </summary>
        public KnowledgeAddTransaction(TransactionStack linkedTransactionStack, ShellEnvironment environment, KnowledgeCollection<T> knowledgeCollection, T item) : base(linkedTransactionStack, environment, knowledgeCollection, item)
        {
        }
        /// <summary>
        /// Получает название действия, производимого с элементом знаний.
        /// </summary>
        protected override string ActionName
        {
            get
            {
                return "В коллекцию добавлено";
            }
        }
        /// <summary>
        /// Выполняет операцию отмены транзакции.
        /// </summary>
        protected override void rollback()
        {
            // Undoing an addition removes the same item from the collection it was added to.
            this.RemoveItem();
        }
    }
}
