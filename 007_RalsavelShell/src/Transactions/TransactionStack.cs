/*
 * Keeps the shell's transactions on an EnvironmentMessageStack of ITransaction while itself being
 * an ITransaction and IMessageProvider, so the whole stack can be rolled back or asked for a
 * message like a single transaction. Callers record a change through one Add method per kind:
 * variable value, variable versions, goal state, knowledge domain add or remove, domain link add
 * or remove, or a fake entry. Each Add method takes the affected object and the new value or the
 * collection concerned. Undoing goes through RollbackLast, Rollback(count) or Rollback, and stack
 * storage is reached through the PushItem, PopItem and ClearItems overrides.
 */
using Ralsavel.Shell.Contracts.Library;
using Ralsavel.Shell.Messages;

namespace Ralsavel.Shell.Transactions
{
    /// <summary>
    /// Represents global transaction stack transaction
    /// </summary>
    public sealed class TransactionStack : EnvironmentMessageStack<ITransaction>, ITransaction, IMessageProvider
    {
        #region Methods

        #region Public methods

        /// <summary>
        /// Marked with KnowledgeExecutionProhibitedAttribute, as is Rollback(int); the
        /// parameterless Rollback is not marked.
        /// </summary>
        [KnowledgeExecutionProhibitedAttribute]
        public void RollbackLast()
        {
        }

        [KnowledgeExecutionProhibitedAttribute]
        public void Rollback(int count)
        {
        }

        public void AddVariableTransaction(Variable variable, VariableValue newValue)
        {
        }

        public void AddVariableVersionsTransaction(Variable variable)
        {
        }

        public void AddGoalTransaction(Goal goal, bool newIsAchieved)
        {
        }

        public void AddKnowledgeDomainAddTransaction(KnowledgeCollection<KnowledgeDomain> knowledgeCollection, KnowledgeDomain item)
        {
        }

        public void AddKnowledgeDomainRemoveTransaction(KnowledgeCollection<KnowledgeDomain> knowledgeCollection, KnowledgeDomain item)
        {
        }

        public void AddKnowledgeDomainLinkAddTransaction(KnowledgeDomainLinkCollection knowledgeDomainLinkCollection, KnowledgeDomainLink item)
        {
        }

        public void AddKnowledgeDomainLinkRemoveTransaction(KnowledgeDomainLinkCollection knowledgeDomainLinkCollection, KnowledgeDomainLink item)
        {
        }

        public void AddFakeTransaction()
        {
        }

        public void Rollback()
        {
        }

        #endregion

        #region Protected methods

        protected override void PushItem(ITransaction item)
        {
        }

        protected override ITransaction PopItem()
        {
            return default(ITransaction);
        }

        protected override void ClearItems()
        {
        }

        protected override string GetMessage(string lastText)
        {
            return default(string);
        }

        #endregion

        #endregion

        #region Properties

        #region Public properties

        public bool IsCommited
        {
            get { return default(bool); }
        }

        #endregion

        #endregion
    }
}
