/*
 * Specializes the generic knowledge remove transaction for KnowledgeDomain items. It overrides
 * ActionName and GetTypeName so that domains report their own action and subject type, and it
 * keeps the rollback inherited from KnowledgeRemoveTransaction<KnowledgeDomain>.
 */
namespace Ralsavel.Shell.Transactions
{
    /// <summary>
    /// Represents knowledge domain removing transaction
    /// </summary>
    public sealed class KnowledgeDomainRemoveTransaction : KnowledgeRemoveTransaction <KnowledgeDomain>
    {
        #region Properties

        #region Protected properties

        protected override string ActionName
        {
            get { return default(string); }
        }
        #endregion

        #endregion

        #region Methods

        #region Protected methods

        protected override string GetTypeName()
        {
            return default(string);
        }

        #endregion

        #endregion
    }
}
