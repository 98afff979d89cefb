/*
 * Shared logic that collection classes reach through delegates. It offers a read-only guard that
 * an initialization flag can lift, a wrapper that sets that flag for the span of an action,
 * whole-sequence membership tests, and a bulk add that resets and reads back an inclusion counter.
 * The helpers hold no state of their own: every flag and counter lives in the caller and is read
 * and written through the getters and setters passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsavel.ObjectModel
{
	public static class ObjectCollectionHelper
	{
        public static void CheckReadOnly<T>(bool isReadOnly, bool isInitializing)
        {
            // Lets changes through while initializing, so a read-only collection can still be
            // filled during Initialize.
            if (isReadOnly && !isInitializing)
            {
                throw new RalsavelBaseException(
                    "CollectionIsReadOnly",
                    string.Format(
                        "Невозможно изменить коллекцию элементов {0}, доступную только для чтения.",
                        typeof(T).Name));
            }
        }

        public static void Initialize(
            ObjectCollectionInitializeAction action,
            ObjectCollectionValueGet<bool> getIsInitializing,
            ObjectCollectionValueSet<bool> setIsInitializing)
        {
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            // The previous flag is restored rather than cleared, so an Initialize nested inside
            // another leaves the outer one's true value in place when it finishes, even if the
            // action throws.
            bool isInitializing = getIsInitializing();

            setIsInitializing(true);

            try
            {
                action();
            }
            finally
            {
                setIsInitializing(isInitializing);
            }
        }

        /// <summary>
        /// Returns true when every item passes the check, null items and value-type defaults
        /// included; empty input returns true.
        /// </summary>
        public static bool ContainsAll<T>(IEnumerable<T> items, Func<T, bool> contains)
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }

            // Any stops at the first item that fails, so contains is not called on the items after
            // it.
            bool faultFound =
                items.Any(item => !contains(item));

            return !faultFound;
        }

        /// <summary>
        /// Returns true when any item, null or a value type's default included, passes the check;
        /// empty input returns false.
        /// </summary>
        public static bool ContainsAny<T>(IEnumerable<T> items, Func<T, bool> contains)
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }

            return items.Any(item => contains(item));
        }

        public static int AddRange<T>(
            IEnumerable<T> items,
            ObjectCollectionAction<T> checkItems,
            ObjectCollectionValueSet<T> addItem,
            ObjectCollectionValueGet<int> getIncludeCounter,
            ObjectCollectionValueSet<int> setIncludeCounter)
        {
            if (checkItems == null)
            {
                throw new ArgumentNullException("checkItems");
            }

            if (getIncludeCounter == null)
            {
                throw new ArgumentNullException("getIncludeCounter");
            }

            if (setIncludeCounter == null)
            {
                throw new ArgumentNullException("setIncludeCounter");
            }

            if (addItem == null)
            {
                throw new ArgumentNullException("addItem");
            }

            // A null sequence is accepted and adds nothing, but only after the delegates have been
            // checked.
            if (items == null)
            {
                return 0;
            }

            // The sequence is passed to checkItems before the first item is added, so if
            // checkItems throws, nothing has been added yet.
            checkItems(items);

            setIncludeCounter(0);

            foreach (T item in items)
            {
                addItem(item);
            }

            // The result is read back from the counter rather than counted in the loop, so it is
            // whatever addItem recorded after the reset to 0.
            return getIncludeCounter();
        }
	}
}
