using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Collections.Specialized;

namespace Raise.Presentation.ViewModel {
    /// <summary>
    /// Allows to select one of the items present in collection.
    /// SelectedItem property raises always before SelectedIndex
    /// property.
    /// </summary>
    /// <typeparam name="T">Type of item</typeparam>
    public class ItemSelectorViewModel<T> : ViewModelBase where T : class {
        private const string propItems = "Items";
        private const string propSelectedItem = "SelectedItem";

        /// <summary>
        /// Value of unknown index
        /// </summary>
        public const int UnknownIndex = -1;
        private const string propSelectedIndex = "SelectedIndex";
        private const string propItemsCount = "ItemsCount";

        // Data
        private ObservableCollection<T> items;
        private int selectedIndex = UnknownIndex;
        /// <summary>
        /// Count of the last collection seen, so a collection swap raises ItemsCount only when the
        /// size differs. For example, replacing 3 items with the same 3 re-sorted raises nothing.
        /// </summary>
        private int cachedItemsCount;
        private bool isReadOnly;
        private T selectedItem;

        public ItemSelectorViewModel() {
        }

        private void CheckReadOnly() {
            if(isReadOnly) {
                throw new InvalidOperationException(
                    String.Format("Object {0} is in read-only state",
                    GetType().FullName));
            }
        }

        /// <summary>
        /// Gets or sets collection of items
        /// </summary>
        public ObservableCollection<T> Items {
            get { return GetNotNullProperty(ref items, propItems, itemsInitializer); }
            set {
                // Replacing the collection is refused while read-only, but changes made inside the
                // current collection are still followed.
                CheckReadOnly();
                SetProperty(ref items, value, propItems, itemsDeinitializer, itemsInitializer);
            }
        }

        private static T getDefaultItem(ObservableCollection<T> items) {
            if(items == null) return null;

            return items.FirstOrDefault();
        }

        /// <summary>
        /// Hooks the new collection and selects its first item, or nothing when it is null or
        /// empty. It then raises ItemsCount only if the size changed.
        /// </summary>
        private void itemsInitializer(ObservableCollection<T> items) {
            if(items != null) {
                items.CollectionChanged += new NotifyCollectionChangedEventHandler(items_CollectionChanged);
            }

            T newItem = getDefaultItem(items);
            selectItem(newItem);

            var newItemsCount = getItemsCount(items);
            if(newItemsCount != cachedItemsCount) {
                cachedItemsCount = newItemsCount;
                OnPropertyChanged(propItemsCount);
            }
        }

        private void itemsDeinitializer(ObservableCollection<T> items) {
            if(items != null) {
                items.CollectionChanged -= new NotifyCollectionChangedEventHandler(items_CollectionChanged);
            }

            // Cleared without notification, so a following selectItem sees a change even when the
            // new collection starts with the same item.
            selectedItem = null;
            cachedItemsCount = getItemsCount(items);
        }

        /// <summary>
        /// Move and Replace keep the count, so they raise no ItemsCount.
        /// </summary>
        private void updateItemsCount(NotifyCollectionChangedAction action) {
            switch(action) {
                case NotifyCollectionChangedAction.Add:
                case NotifyCollectionChangedAction.Remove:
                case NotifyCollectionChangedAction.Reset:
                    OnPropertyChanged(propItemsCount);
                    break;
            }
        }

        private void selectItem(T item) {
            var isNotifySel = false;

            // Reference comparison, as T is only constrained to class. ContainsItem and
            // IndexOfItem use Equals instead.
            if(selectedItem != item) {
                isNotifySel = true;
                selectedItem = item;
                OnPropertyChanged(propSelectedItem);
            }

            // The index is recomputed even for the same item, because a move or sort can shift its
            // position. SelectionChanged fires at most once, after both property notifications.
            var newIndex = (item != null) ? IndexOfItem(item) : UnknownIndex;
            if(selectedIndex != newIndex) {
                isNotifySel = true;
                selectedIndex = newIndex;
                OnPropertyChanged(propSelectedIndex);
            }

            if(isNotifySel) {
                OnSelectionChanged();
            }
        }

        /// <summary>
        /// After any change the selection is kept if still present. Otherwise it moves to the first
        /// item, or is cleared when the list is empty, so it never points outside the collection.
        /// </summary>
        private void items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            T selItem;
            if(items.Count == 0) {
                selItem = null;
            } else if((selectedItem != null) && items.Contains(selectedItem)) {
                selItem = selectedItem;
            } else {
                selItem = items.First();
            }

            selectItem(selItem);

            updateItemsCount(e.Action);
        }

        /// <summary>
        /// Gets or sets read-only state of item selector
        /// </summary>
        public bool IsReadOnly {
            get { return isReadOnly; }
            set { SetProperty(ref isReadOnly, value, "IsReadOnly"); }
        }

        /// <summary>
        /// Gets or sets currently selected item
        /// </summary>
        public T SelectedItem {
            get { return selectedItem; }
            set {
                // A non-empty list always needs a selection. An empty one accepts only null, since
                // ContainsItem then fails.
                if((ItemsCount > 0) && (value == null)) {
                    throw new ArgumentNullException(propSelectedItem);
                }

                if((value != null) && (!ContainsItem(value))) {
                    throw new ArgumentException(
                        string.Format("Cannot select item \"{0}\".", value.ToString()));
                }

                // Argument errors are reported ahead of the read-only error.
                CheckReadOnly();

                selectItem(value);
            }
        }

        /// <summary>
        /// Gets or sets index of currently selected item. 
        /// Use UnknownIndex constant to set unknown index.
        /// </summary>
        public int SelectedIndex {
            get { return selectedIndex; }
            set {
                // UnknownIndex is valid only for an empty list, where setting it changes nothing.
                // With 3 items, only 0 to 2 are accepted.
                if((ItemsCount == 0) && (value != UnknownIndex)) {
                    throw new ArgumentException(
                        string.Format("Could not set item index for an empty collection."), propSelectedIndex);
                }

                if(ItemsCount > 0)
                    if((value < 0) || (value >= ItemsCount)) {
                        throw new ArgumentOutOfRangeException(propSelectedIndex);
                    }

                CheckReadOnly();

                if(ItemsCount > 0) {
                    var item = items[value];
                    selectItem(item);
                }
            }
        }

        /// <summary>
        /// Get items count
        /// </summary>
        /// <param name="items">Items collection or null</param>
        /// <returns>Items collection or 0 if items is null</returns>
        public static int getItemsCount(ObservableCollection<T> items) {
            if(items == null) return 0;

            return items.Count;
        }

        /// <summary>
        /// Gets count of items. Property raises when collection
        /// changed (items added or removed).
        /// </summary>
        public int ItemsCount {
            get { return getItemsCount(items); }
        }

        private EventHandler _evSelectionChanged;

        /// <summary>
        /// Raises after selected item or index changed
        /// </summary>
        public event EventHandler SelectionChanged {
            add { _evSelectionChanged += value; }
            remove { _evSelectionChanged -= value; }
        }

        protected virtual void OnSelectionChanged() {
            // Note: This event fires only from SelectItem()
            OnEvent(_evSelectionChanged);
        }

        /// <summary>
        /// Checks exists of item in collection
        /// </summary>
        /// <param name="item">Item to check</param>
        /// <returns>True if collection contains item</returns>
        public bool ContainsItem(T item) {
            if(items == null) return false;

            return items.Contains(item);
        }

        /// <summary>
        /// Get index of item
        /// </summary>
        /// <param name="item">Item to find index of item</param>
        /// <returns>Index of item or UnknownIndex (-1) if item not found or items is null</returns>
        public int IndexOfItem(T item) {
            if(items == null) return UnknownIndex;

            return items.IndexOf(item);
        }
    }
}
