/*
 * Generic transaction for adding a Knowledge-derived item to a KnowledgeCollection<T>. It inherits
 * collection handling and item naming from KnowledgeTransaction and overrides only the action name
 * and rollback. It is not sealed, and KnowledgeDomainAddTransaction derives from it.
 */
namespace Ralsavel.Shell.Transactions
{
    /// <summary>
    /// Represents item adding to knowledge collection transaction
    /// </summary>
    public class KnowledgeAddTransaction <T> : KnowledgeTransaction<T>
        where T : Knowledge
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
