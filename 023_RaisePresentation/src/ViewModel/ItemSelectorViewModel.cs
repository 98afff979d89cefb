using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Diagnostics.Contracts;

namespace Raise.Presentation.ViewModel {
    /// <summary>
    /// Provides data for displaying a set of items in a <see cref="ComboBox"/> and managing selection of the current item.
    /// </summary>
    /// <typeparam name="T">The type of objects to manage for selection.</typeparam>
    public partial class ItemSelectorViewModel<T> : ViewModelBase where T : class {
        private const string propItems = "Items";
        private const string propSelectedItem = "SelectedItem";
        /// <summary>
        /// Represents an unknown index for a <see cref="SelectedIndex"/> property.
        /// </summary>
        public const int UnknownIndex = -1;
        private const string propSelectedIndex = "SelectedIndex";
        private const string propItemsCount = "ItemsCount";

        private ObservableCollection<T> items;
        private int cachedItemsCount;
        private bool isReadOnly;
        private T selectedItem;
        private int selectedIndex;
        private EventHandler selectionChanged;

        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        public ItemSelectorViewModel() {}

        private void CheckReadOnly() { }

        /// <summary>
        /// <para>Returns or sets the bindable <see cref="ObservableCollection{T}">collection</see> of items to select from.</para>
        /// </summary>
        /// <value>The bindable <see cref="ObservableCollection{T}">collection</see> of items to select from.</value>
        public ObservableCollection<T> Items {
            get {
                ObservableCollection<T> result = this.items;
                return result;
            }
            set {
            }
        }

        /// <summary>
        /// The result is either null or an element of the given collection, so a caller can select
        /// it directly without looking it up.
        /// </summary>
        private static T getDefaultItem(ObservableCollection<T> items) {
            Contract.Requires(items != null);
            Contract.Ensures(Contract.Result<T>() == null || items.Contains(Contract.Result<T>()));

            T result = null;
            return result;
        }

        /// <summary>
        /// Called when a collection becomes the current Items; on return Items must be that same
        /// collection, and the count is refreshed by a Reset.
        /// </summary>
        private void itemsInitializer(ObservableCollection<T> items) {
            Contract.Requires(items != null);
            Contract.Ensures(this.Items == items);

            this.updateItemsCount(NotifyCollectionChangedAction.Reset);
        }

        /// <summary>
        /// Called when a collection stops being the current Items; on return the selector must look
        /// empty, with a count of zero, no selected item and UnknownIndex as the index.
        /// </summary>
        private void itemsDeinitializer(ObservableCollection<T> items) {
            Contract.Requires(items != null);
            Contract.Ensures(this.ItemsCount == 0);
            Contract.Ensures(this.SelectedItem == null);
            Contract.Ensures(this.SelectedIndex == ItemSelectorViewModel<T>.UnknownIndex);

            this.updateItemsCount(NotifyCollectionChangedAction.Reset);
        }

        /// <summary>
        /// The action is required to be a defined member of the enum, so a value cast from an
        /// arbitrary integer breaks the precondition.
        /// </summary>
        private void updateItemsCount(NotifyCollectionChangedAction action) {
            Contract.Requires(Enum.IsDefined(typeof(NotifyCollectionChangedAction), action));
            // After an Add the count must be exactly one higher than before, and after a Remove
            // exactly one lower; any other action leaves these two terms true without a check.
            Contract.Ensures(Contract.OldValue<int>(this.ItemsCount) + 1 == this.ItemsCount || action != NotifyCollectionChangedAction.Add);
            Contract.Ensures(Contract.OldValue<int>(this.ItemsCount) - 1 == this.ItemsCount || action != NotifyCollectionChangedAction.Remove);
            // Every action except Replace must leave the count equal to the collection's Count, so
            // Reset, Move, Add and Remove all resynchronise it.
            Contract.Ensures(this.ItemsCount == this.items.Count || action == NotifyCollectionChangedAction.Replace);
        }

        /// <summary>
        /// <para>Responds to a selection of an item.</para>
        /// </summary>
        /// <param name="item">Selected item. Can be <see langword="null"/> only if the collection of objects is empty.</param>
        private void selectItem(T item) {
            // Null is allowed here only as the "nothing selected" value; any other item must
            // already be in the collection.
            Contract.Requires(item == null || this.ContainsItem(item));
            Contract.Ensures(this.SelectedItem == item);
        }

        private void items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
        }

        /// <summary>
        /// <para>Returns or sets a boolean value that indicates whether the combo box is readonly.</para>
        /// <para>Returns a boolean value that indicates whether the combo box is readonly.</para>
        /// <para>Sets a value indicating whether the combo box is readonly.</para>
        /// </summary>
        /// <value><see langword="true"/> if the combo box is readonly; otherwise, <see langword="false"/>.</value>
        public bool IsReadOnly {
            get {
                bool result = this.isReadOnly;
                return result;
            }
            set {
            }
        }

        /// <summary>
        /// <para>Returns or sets the currently selected object of the <see cref="ComboBox"/>.</para>
        /// <para>Returns the currently selected object of the <see cref="ComboBox"/>.</para>
        /// <para>Sets the currently selected object of the <see cref="ComboBox"/>.</para>
        /// </summary>
        /// <value>The currently selected object of the <see cref="ComboBox"/>.</value>
        public T SelectedItem {
            get {
                // While the collection holds at least one item the getter never returns null, and
                // whatever it returns is a member of the collection.
                Contract.Ensures(this.ItemsCount == 0 || Contract.Result<T>() != null);
                Contract.Ensures(Contract.Result<T>() == null || this.ContainsItem(Contract.Result<T>()));
                T result = this.selectedItem;
                return result;
            }
            set {
                // Null may be assigned only while the collection is empty, and it is reported as
                // ArgumentNullException; a non-null item that is not in the collection raises
                // ArgumentException.
                Contract.Requires<ArgumentNullException>(this.ItemsCount <= 0 || value != null);
                Contract.Requires<ArgumentException>(value == null || this.ContainsItem(value));
                // A non-null value moves the index to that item's position. A null value sets the
                // index to UnknownIndex when the collection is empty and to 0 otherwise, so with
                // three items null gives index 0.
                Contract.Ensures(value == null || this.IndexOfItem(value) == this.SelectedIndex);
                Contract.Ensures(value != null || (this.ItemsCount == 0
                    ? this.SelectedIndex == UnknownIndex
                    : this.SelectedIndex == 0));
            }
        }

        /// <summary>
        /// <para>Returns or sets the zero-based index of the item to select in a <see cref="ComboBox"/>.</para>
        /// <para>Returns the zero-based index of the selected item in a <see cref="ComboBox"/>.</para>
        /// <para>Sets the zero-based index of the item to select in a <see cref="ComboBox"/>.</para>
        /// </summary>
        /// <value>The zero-based index of the selected item in the <see cref="ComboBox"/>. The default is <see cref="UnknownIndex"/> (-1).</value>
        public int SelectedIndex {
            get {
                // With an empty collection the getter returns only UnknownIndex; otherwise it
                // returns an index below ItemsCount, and a negative result is not ruled out by
                // these terms.
                Contract.Ensures(this.ItemsCount > 0 || Contract.Result<int>() == UnknownIndex);
                Contract.Ensures(Contract.Result<int>() < 0 || Contract.Result<int>() < this.ItemsCount);
                int result = this.selectedIndex;
                return result;
            }
            set {
                // With an empty collection only UnknownIndex (-1) is accepted. With five items
                // only 0 to 4 are accepted, and -1 then raises ArgumentOutOfRangeException.
                Contract.Requires<ArgumentException>(this.ItemsCount != 0 || value == UnknownIndex);
                Contract.Requires<ArgumentOutOfRangeException>(this.ItemsCount <= 0 || (value >= 0 && value < this.ItemsCount));
            }
        }

        /// <summary>
        /// <para>Returns the number of items in the specified <see cref="ObservableCollection{T}">collection</see>.</para>
        /// </summary>
        /// <param name="items">Collection to process.</param>
        /// <returns>The number of items in the specified collection.</returns>
        public static int getItemsCount(ObservableCollection<T> items) {
            // The count is never negative, so callers may compare it with zero without a sign
            // check.
            Contract.Ensures(Contract.Result<int>() >= 0);
            int result = 0;
            return result;
        }

        /// <summary>
        /// <para>Notifies subscribers when the value of the <see cref="SelectedItem"/> or <see cref="SelectedIndex"/> property has been changed.</para>
        /// <para>Adds or removes an event handler. The handler will be fired when the value of the <see cref="SelectedItem"/> or <see cref="SelectedIndex"/> property has been changed.</para>
        /// </summary>
        public event EventHandler SelectionChanged {
            add {
            }
            remove {
            }
        }

        /// <summary>
        /// Raises the <see cref="SelectionChanged"/> event.
        /// </summary>
        protected virtual void OnSelectionChanged() {}

        /// <summary>
        /// Indicates whether the specified item is in the collection.
        /// </summary>
        /// <param name="item">Item to search for.</param>
        /// <returns><see langword="true"/> if the item is found; otherwise, <see langword="false"/>.</returns>
        [Pure]
        public bool ContainsItem(T item) {
            bool result = false;
            return result;
        }

        /// <summary>
        /// Returns the index of the specified item.
        /// </summary>
        /// <param name="item">Item to search for index.</param>
        /// <returns>The zero-based index of the item if found; otherwise, <see langword="-1"/>.</returns>
        [Pure]
        public int IndexOfItem(T item) {
            // An item that is not in the collection yields UnknownIndex (-1).
            Contract.Ensures(this.ContainsItem(item) || Contract.Result<int>() == UnknownIndex);
            int result = 0;
            return result;
        }
    }
}
