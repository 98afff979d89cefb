/*
 * Abstract middle layer that fixes the collection type of CollectionTransaction to
 * KnowledgeCollection<T> for any Knowledge-derived T; the base constraint requires that collection
 * to derive from Collection<T>. It supplies DefaultTypeName and item naming once, so the add and
 * remove subclasses override only the action and rollback.
 */
namespace Ralsavel.Shell.Transactions
{
    /// <summary>
    /// Represents knowledge transaction
    /// </summary>
    public abstract class KnowledgeTransaction <T> : CollectionTransaction <T, KnowledgeCollection <T>>
        where T : Knowledge
    {
        #region Properties

        #region Protected properties

        protected override string DefaultTypeName
        {
            get { return default(string); }
        }
        #endregion

        #endregion

        #region Methods

        #region Protected methods

        protected override string GetItemName(T item)
        {
            return default(string);
        }
        #endregion

        #endregion
    }
}
