using System.Diagnostics.Contracts;
using Ralsavel.Shared.Rules;

namespace Ralsavel.ObjectModel
{
    /// <summary>
    /// The class represents a registry of an unique object collection for a
    /// single execution thread.
    /// </summary>
    /// <typeparam name="T">The type of an object which can be registered.</typeparam>
    public partial class ObjectRegistry<T> where T : ObjectRegistryItem
    {
#region Internal registry item classes region
        /// <summary>
        /// Items are keyed by their own Key, which must not be null when an item is added.
        /// </summary>
        private class internalObjectRegistryItemCollection : ObjectKeyedCollection<RegistryKey, internalObjectRegistryItem>
        {
            protected override RegistryKey GetKeyForItem(internalObjectRegistryItem item)
            {
                Contract.Assert(item != null);
                Contract.Assert(item.Key != null);

                return item.Key;
            }
        }
#endregion
    }
}
