/*
 * Abstract base that binds CollectionTransaction to KnowledgeDomainLink items held in a
 * KnowledgeDomainLinkCollection, which the base constraint requires to derive from
 * Collection<KnowledgeDomainLink>. The add and remove link transactions share its item and type
 * naming and differ only in action name and rollback.
 */
namespace Ralsavel.Shell.Transactions
{
    /// <summary>
    /// Represents knowledge domain link transaction
    /// </summary>
    public abstract class KnowledgeDomainLinkTransaction : CollectionTransaction <KnowledgeDomainLink, KnowledgeDomainLinkCollection>
    {
        #region Methods

        #region Protected methods

        protected override string GetItemName(KnowledgeDomainLink item)
        {
            return default(string);
        }

        protected override string GetTypeName()
        {
            return default(string);
        }
        #endregion

        #endregion
    }
}
