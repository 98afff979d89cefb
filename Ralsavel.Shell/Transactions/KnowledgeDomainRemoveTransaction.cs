using Ralsavel.ObjectModel;

namespace Ralsavel.Shell.Transactions
{
    /// <summary>
    /// Предоставляет транзакцию удаления предметной области.
    /// </summary>
    public sealed class KnowledgeDomainRemoveTransaction : KnowledgeRemoveTransaction<KnowledgeDomain>
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="KnowledgeDomainRemoveTransaction"/>
        /// <paramref>по заданным параметрам</paramref>.
        /// </summary>
        /// <param name="linkedTransactionStack">Ссылка на стек транзакций, которому принадлежит
        /// запись о создании транзакции.</param>
        /// <param name="environment">Среда, в рамках которой выполняется транзакция.</param>
        /// <param name="knowledgeCollection">Ссылка на коллекцию, из которой будет удален объект.</param>
        /// <param name="item">Объект, который будет удален.</param>
        public KnowledgeDomainRemoveTransaction(TransactionStack linkedTransactionStack,
            ShellEnvironment environment, KnowledgeCollection<KnowledgeDomain> knowledgeCollection,
            KnowledgeDomain item)
            : base(linkedTransactionStack, environment, knowledgeCollection, item)
        { }
        /// <summary>
        /// Возвращает название действия при выполнении которого выполняется транзакция.
        /// </summary>
        protected override string ActionName { get { return "Исключена"; } }
        /// <summary>
        /// Возвращает строковую интерпретацию типа объекта, управляемого транзакцией.
        /// </summary>
        /// <returns>Строковая интерпретация типа объекта.</returns>
        protected override string GetTypeName()
        {
            // This lowercase noun is the type label that the base transaction combines with
            // ActionName when it describes the removal.
            return "предметная область";
        }
    }
}
