/*
 * Sealed transaction for adding a KnowledgeDomainLink to a KnowledgeDomainLinkCollection. Item and
 * type names come from KnowledgeDomainLinkTransaction, while this class supplies its own action
 * name and rollback.
 */
namespace Ralsavel.Shell.Transactions
{
    /// <summary>
    /// Represents adding of item to knowledge domain link
    /// </summary>
    public sealed class KnowledgeDomainLinkAddTransaction : KnowledgeDomainLinkTransaction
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

        protected override void rollback()
        {
        }

        #endregion

        #endregion
    }
}
