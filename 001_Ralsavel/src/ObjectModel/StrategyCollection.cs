using System;
using System.Diagnostics.Contracts;
using Ralsavel.Shared.Rules;

namespace Ralsavel.ObjectModel
{
    /// <summary>
    /// Represents a collection of the strategy objects grouped by the
    /// caseless name of its items.
    /// </summary>
    /// <typeparam name="T">The type of items in the collection.</typeparam>
    [Serializable]
    public class StrategyCollection<T> : ObjectKeyedCollection<String, T> where T : IStrategy
    {
        #region Read Only Region
        /// <summary>
        /// Returns a read-only wrapper for the current collection.
        /// </summary>
        /// <returns>A read-only ReadOnlyCollection</returns>
        public new StrategyCollection<T> AsReadOnly()
        {
            // The cast holds only if the base AsReadOnly returns this type; otherwise it throws
            // InvalidCastException.
            Contract.Ensures(Contract.Result<StrategyCollection<T>>() != null);

            return (StrategyCollection<T>)base.AsReadOnly();
        }
        #endregion

        /// <summary>
        /// When implemented in a derived class, extracts the key from the
        /// specified element.
        /// </summary>
        /// <param name="item">The element from which to extract the key.</param>
        /// <returns>The key for the specified element.</returns>
        protected override String GetKeyForItem(T item)
        {
            // Items with a null Name break the non-null Ensures. The summary's claim that keys are
            // caseless depends on the base collection's comparer.
            Contract.Ensures(Contract.Result<String>() != null);

            return item.Name;
        }
    }
}
