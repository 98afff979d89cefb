/*
 * Generic transaction for removing a Knowledge-derived item from a KnowledgeCollection<T>. It
 * overrides only the action name and rollback on top of KnowledgeTransaction, and
 * KnowledgeDomainRemoveTransaction specializes it for domains.
 */
using System.Linq;

namespace Ralsavel.Shell.Transactions
{
    /// <summary>
    /// Represents item removing from knowledge collection transaction
    /// </summary>
    public class KnowledgeRemoveTransaction <T> : KnowledgeTransaction <T> 
        where T : Knowledge
    {
        #region Properties

        protected override string ActionName
        {
            get { return default(string); }
        }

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
