/*
 * Stores items under their RegistryKey and issues, for each registration, a fresh object that acts
 * as the right to remove that entry later. registerItem rejects a key that is already present,
 * wraps the item together with a new token and stores the wrapper. UnregisterItem first checks
 * that the key exists and that the given token is the very object issued for it, and only then
 * removes the entry. Lookups return the stored item, not the wrapper, so the token leaves the
 * registry only through the out parameter of RegisterItem.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;

namespace Ralsavel.ObjectModel
{
    public partial class ObjectRegistry<T> where T : ObjectRegistryItem
    {
        private object registerItem(T item)
        {
            Contract.Requires(item != null);
            Contract.Ensures(Contract.Result<object>() != null);
            Contract.Ensures(items.ContainsKey(item.Key));

            // A duplicate key throws ArgumentException before any wrapper is made, so the first
            // registration keeps its item and token.
            if (ContainsKey(item.Key))
            {
                throw new ArgumentException(
                    ResourceManager.GetString("ObjectRegistry_RegistryContainsTheKey"),
                    "item");
            }

            var internalItem = new internalObjectRegistryItem(item);
            items[item.Key] = internalItem;
            // Returning the wrapper's token is the only way a caller ever obtains it.
            return internalItem.UnregisterToken;
        }

        private void checkObjectExistance(RegistryKey key)
        {
            if (!ContainsKey(key))
            {
                throw new ArgumentException(
                    ResourceManager.GetString("ObjectRegistry_RegistryDoesNotContainKey"),
                    "key");
            }
        }

        private void unregisterItem(RegistryKey key, object unregisterToken)
        {
            Contract.Requires<ArgumentNullException>(
                !(object.ReferenceEquals(unregisterToken, null)));
            Contract.Requires(key.IsValid());

            // Existence is checked before the token, so a missing key gets its own message instead
            // of failing on the lookup below.
            checkObjectExistance(key);

            // Reference comparison: only the exact object returned at registration passes; any
            // other object throws ArgumentException.
            if (!object.ReferenceEquals(items[key].UnregisterToken, unregisterToken))
            {
                throw new ArgumentException(
                    RalsavelBaseException.GetMessage(RalsavelBaseException.InvalidUnregisterToken),
                    "unregisterToken");
            }
        }

        public int ItemsCount
        {
            get
            {
                Contract.Ensures(Contract.Result<int>() >= 0);

                int result = items.Count;
                return result;
            }
        }

        public T this[RegistryKey key]
        {
            get
            {
                Contract.Requires(key.IsValid());
                Contract.Ensures(Contract.Result<T>() != null);

                var result = items[key].Item;
                return result;
            }
        }

        public ObjectRegistry() {}

        public void RegisterItem(T item, out object unregisterToken)
        {
            Contract.Requires(item != null);
            Contract.Requires(item.Key.IsValid());
            Contract.Ensures(items.ContainsKey(item.Key));
            Contract.Ensures(!object.ReferenceEquals(
                Contract.ValueAtReturn<object>(out unregisterToken), null));

            unregisterToken = registerItem(item);
        }

        /// <summary>
        /// The token is discarded here, so an item registered through this overload cannot later be
        /// removed with UnregisterItem.
        /// </summary>
        public void RegisterItem(T item)
        {
            Contract.Requires(item != null);
            Contract.Requires(item.Key.IsValid());
            Contract.Ensures(items.ContainsKey(item.Key));

            registerItem(item);
        }

        public void UnregisterItem(RegistryKey key, object unregisterToken)
        {
            unregisterItem(key, unregisterToken);

            // Runs only after unregisterItem returns without throwing, so a wrong token leaves the
            // entry in place.
            items.Remove(key);
        }

        public bool TryGetItem(RegistryKey key, out T item)
        {
            Contract.Requires(key.IsValid());
            Contract.Ensures(!Contract.Result<bool>() || Contract.ValueAtReturn(out item) != null);

            var result = ContainsKey(key);
            // On a miss the out item is null and the result is false.
            item = result ? items[key].Item : null;
            return result;
        }

        public bool ContainsKey(RegistryKey key)
        {
            Contract.Requires(key.IsValid());

            var result = items.ContainsKey(key);
            return result;
        }

        /// <summary>
        /// Pairs an item with its removal token; the token is created once per wrapper and never
        /// replaced.
        /// </summary>
        private class internalObjectRegistryItem
        {
            private readonly T item;
            public T Item
            {
                get
                {
                    Contract.Ensures(Contract.Result<T>() != null);

                    return item;
                }
            }

            public object UnregisterToken
            {
                get
                {
                    Contract.Ensures(Contract.Result<object>() != null);

                    var result = unregisterToken;
                    return result;
                }
            }

            /// <summary>
            /// A plain object has only reference identity, which is exactly what the token
            /// comparison relies on.
            /// </summary>
            private readonly object unregisterToken = new object();

            public internalObjectRegistryItem(T item)
            {
                Contract.Requires(
                    item != null, "internalObjectRegistryItem should have inner item.");

                this.item = item;
            }
        }
    }
}
