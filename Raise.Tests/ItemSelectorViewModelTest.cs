/*
 * Exercises ItemSelectorViewModel<T> by driving its Items, SelectedIndex, SelectedItem and
 * IsReadOnly members. Each step checks which property-change notifications and SelectionChanged
 * events the step produces. A PropertyChangedValidator is subscribed to the view model's events,
 * and before each step a test sets which property names must and must not be raised.
 * ValidatorRoutines.AssertValidation then clears the recorded state, runs the step and compares,
 * while AwaitException checks whether a step throws the expected exception. Each test method runs
 * a generic helper whose steps share one view model, so every step starts from the state the
 * previous one left.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Raise.Presentation.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.Contracts;
using System.Linq;

namespace Raise.Tests
{
    [TestClass]
    public partial class ItemSelectorViewModelTest
    {
        /// <summary>
        /// Property names as the view model reports them in PropertyChangedEventArgs. The validator
        /// matches them with case-sensitive string equality, so a different spelling fails every
        /// check that involves that name.
        /// </summary>
        private const string propItems = "Items";
        private const string propItemsCount = "ItemsCount";
        private const string propSelectedItem = "SelectedItem";
        private const string propSelectedIndex = "SelectedIndex";
        private const string propIsReadOnly = "IsReadOnly";

        /// <summary>
        /// MSTest assigns the per-test context through the TestContext property below.
        /// </summary>
        private TestContext testContextInstance;

        public TestContext TestContext
        {
            get { return testContextInstance; }
            set { testContextInstance = value; }
        }

        /// <summary>
        /// The four properties tied to the item list and its selection. ToList copies the array and
        /// AsReadOnly wraps the copy, so this shared sequence cannot be edited; tests pass it
        /// through GetProperties to get a mutable list of their own.
        /// </summary>
        private static readonly IEnumerable<string> AllPropertiesForItems = (new string[] { propItems, propItemsCount, propSelectedItem, propSelectedIndex }).ToList().AsReadOnly();
        /// <summary>
        /// All five tracked properties. Union puts IsReadOnly first, appends the list properties
        /// and drops duplicates, giving IsReadOnly, Items, ItemsCount, SelectedItem, SelectedIndex.
        /// Used where a step may raise no notification at all.
        /// </summary>
        private static readonly IEnumerable<string> AllProperties = (new string[] { propIsReadOnly }).Union(AllPropertiesForItems).ToList().AsReadOnly();

        /// <summary>
        /// Records what a view model raises and fails the test as soon as a notification breaks the
        /// expectation. ValidProperties holds names that must be raised and InvalidProperties names
        /// that must not. A name in neither list also fails while ValidProperties is non-null,
        /// because the handler rejects anything outside ValidProperties.
        /// </summary>
        private class PropertyChangedValidator
        {
            /// <summary>
            /// Names raised since the last PrepareRaisedProperties, in arrival order with repeats
            /// kept, so AssertRaisedProperties can detect a property raised twice.
            /// </summary>
            private readonly List<string> raisedProperties = new List<string>();

            public List<string> ValidProperties
            {
                get;
                set;
            }

            public List<string> InvalidProperties
            {
                get;
                set;
            }

            /// <summary>
            /// Becomes true once any SelectionChanged event arrives after PrepareSelectionChanged;
            /// it does not count how many were raised.
            /// </summary>
            private bool SelectionChanged
            {
                get;
                set;
            }

            public PropertyChangedValidator()
            {
                // Starting with two empty lists means a fresh validator rejects every notification
                // until a test assigns the lists, since no name is in ValidProperties.
                this.ResetProperties();
            }

            public void ResetProperties()
            {
                this.ValidProperties = Enumerable.Empty<string>().ToList();
                this.InvalidProperties = Enumerable.Empty<string>().ToList();
            }

            public void SelectionChangedHandler(object sender, EventArgs e)
            {
                this.SelectionChanged = true;
            }

            public void PrepareSelectionChanged()
            {
                this.SelectionChanged = false;
            }

            public void PrepareRaisedProperties()
            {
                this.raisedProperties.Clear();
            }

            /// <summary>
            /// Moves one name from the must-not list to the must list in place. The contracts
            /// require the name to be only in InvalidProperties beforehand. Because tests assign
            /// copies made by GetProperties, the edit never reaches the shared static sequences.
            /// </summary>
            public void MoveToValid(string propertyName)
            {
                Contract.Requires(propertyName != null);
                Contract.Requires(!this.ValidProperties.Contains(propertyName));
                Contract.Requires(this.InvalidProperties.Contains(propertyName));
                Contract.Ensures(this.ValidProperties.Contains(propertyName));
                Contract.Ensures(!this.InvalidProperties.Contains(propertyName));

                this.InvalidProperties.Remove(propertyName);
                this.ValidProperties.Add(propertyName);
            }

            public void MoveToInvalid(string propertyName)
            {
                Contract.Requires(propertyName != null);
                Contract.Requires(this.ValidProperties.Contains(propertyName));
                Contract.Requires(!this.InvalidProperties.Contains(propertyName));
                Contract.Ensures(!this.ValidProperties.Contains(propertyName));
                Contract.Ensures(this.InvalidProperties.Contains(propertyName));

                this.ValidProperties.Remove(propertyName);
                this.InvalidProperties.Add(propertyName);
            }

            /// <summary>
            /// Fails in either direction: a missing SelectionChanged when one was expected, or one
            /// that arrived when none was.
            /// </summary>
            public void AssertSelectionChanged(bool expected)
            {
                if (this.SelectionChanged != expected)
                {
                    Assert.Fail(expected ? "Expected SelectedChanged event was not raised." : "SelectedChanged event is NOT expected.");
                }
            }

            /// <summary>
            /// Together with the handler, this checks that the raised names equal ValidProperties
            /// as a set. The handler already rejected any name outside it, uniqueness rules out
            /// repeats, and equal counts leave no valid name unraised. Example: valid {Items,
            /// SelectedItem} with raised [Items, Items] passes the handler but fails uniqueness.
            /// </summary>
            public void AssertRaisedProperties()
            {
                CollectionAssert.AllItemsAreUnique(this.raisedProperties);
                if (this.ValidProperties != null)
                {
                    Assert.AreEqual(this.ValidProperties.Count, this.raisedProperties.Count);
                }
            }

            /// <summary>
            /// Runs inside the view model's PropertyChanged event, so Assert.Fail throws
            /// AssertFailedException out of the statement that caused the notification. The
            /// forbidden-list check runs first, so a name in both lists gets the "should NOT
            /// change" message. A null list skips its check.
            /// </summary>
            public void PropertyChangedHandler(object sender, PropertyChangedEventArgs e)
            {
                String propertyName = e.PropertyName;

                if (this.InvalidProperties != null)
                {
                    if (this.InvalidProperties.Contains(propertyName))
                    {
                        Assert.Fail("This property should NOT change: {0}.", propertyName);
                    }
                }

                if (this.ValidProperties != null)
                {
                    if (!this.ValidProperties.Contains(propertyName))
                    {
                        Assert.Fail("This property should CHANGE: {0}.", propertyName);
                    }
                }

                // Only names that passed both checks are recorded.
                this.raisedProperties.Add(propertyName);
            }
        }

        private static partial class ValidatorRoutines
        {

            /// <summary>
            /// Subscribes the validator to both view model events, and each helper pairs this with
            /// RemoveHandlers at its end. Nothing is observed before this call, which
            /// IsReadOnlyTestHelper uses to set up its items unchecked.
            /// </summary>
            public static void InitHandlers<T>(ItemSelectorViewModelTest.PropertyChangedValidator validator, ItemSelectorViewModel<T> selector)
                where T : ItemClass, new()
            {
                Contract.Requires(validator != null);
                Contract.Requires(selector != null);

                selector.PropertyChanged += validator.PropertyChangedHandler;
                selector.SelectionChanged += validator.SelectionChangedHandler;
            }

            /// <summary>
            /// Unsubscribes the same two delegates, so the view model no longer reports into this
            /// validator.
            /// </summary>
            public static void RemoveHandlers<T>(ItemSelectorViewModelTest.PropertyChangedValidator validator, ItemSelectorViewModel<T> selector)
                where T : ItemClass, new()
            {
                Contract.Requires(validator != null);
                Contract.Requires(selector != null);

                selector.PropertyChanged -= validator.PropertyChangedHandler;
                selector.SelectionChanged -= validator.SelectionChangedHandler;
            }

            /// <summary>
            /// Runs one step between a reset and the checks. The resets must come before the
            /// action, or notifications from earlier steps would count against this one. If the
            /// action throws, the two final checks never run, and only the handler's immediate
            /// checks apply to that step.
            /// </summary>
            public static void AssertValidation(ItemSelectorViewModelTest.PropertyChangedValidator validator, bool expectedSelectionChanged, Action action)
            {
                Contract.Requires(validator != null);
                Contract.Requires(action != null);

                validator.PrepareSelectionChanged();
                validator.PrepareRaisedProperties();
                action();
                validator.AssertSelectionChanged(expectedSelectionChanged);
                validator.AssertRaisedProperties();
            }

            /// <summary>
            /// Returns a new list holding the names in order, so MoveToValid and MoveToInvalid can
            /// edit it without touching the read-only static sequences.
            /// </summary>
            public static List<string> GetProperties(IEnumerable<string> items)
            {
                Contract.Requires(items != null);
                Contract.Requires(Contract.ForAll(items, item => !string.IsNullOrWhiteSpace(item)));
                Contract.Ensures(Contract.Result<List<string>>() != null);
                Contract.Ensures(Contract.ForAll(Contract.Result<List<string>>(), item => !string.IsNullOrWhiteSpace(item)));

                var expandedItems = items.ToList();
                return expandedItems;
            }

            /// <summary>
            /// Lets tests name properties inline; with no arguments it returns an empty list. The
            /// cast to IEnumerable&lt;string&gt; selects the other overload; passing the array as
            /// is would bind to this method again.
            /// </summary>
            public static List<string> GetProperties(params string[] items)
            {
                Contract.Requires(items != null);
                Contract.Requires(Contract.ForAll(items, item => !string.IsNullOrWhiteSpace(item)));
                Contract.Ensures(Contract.Result<List<string>>() != null);
                Contract.Ensures(Contract.ForAll(Contract.Result<List<string>>(), item => !string.IsNullOrWhiteSpace(item)));

                var expandedItems = GetProperties((IEnumerable<string>) items);
                return expandedItems;
            }

            /// <summary>
            /// Accepts two exception types by passing T2 twice to the three-type form. The match
            /// uses "is", so derived types count too: ArgumentNullException and
            /// ArgumentOutOfRangeException both match ArgumentException.
            /// </summary>
            public static void AwaitException<T1, T2>(bool expected, Action action) where T1 : Exception where T2 : Exception
            {
                AwaitException<T1, T2, T2>(expected, action);
            }
            /// <summary>
            /// Single-type form, with the same type filling all three slots.
            /// </summary>
            public static void AwaitException<T>(bool expected, Action action) where T : Exception
            {
                AwaitException<T, T, T>(expected, action);
            }

            /// <summary>
            /// Runs the action and checks whether it throws one of the given exception types, as
            /// expected says; any other exception passes through.
            /// </summary>
            public static void AwaitException<T1, T2, T3>(bool expected, Action action) where T1 : Exception where T2 : Exception where T3 : Exception
            {
                Contract.Requires(action != null);

                // Set only when a listed type was caught, so the check after the try block can
                // tell a silent run from a matching throw.
                bool thrown = false;
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    // Any other exception is rethrown unchanged, including AssertFailedException
                    // from the validator's handler. This keeps a validator failure from being
                    // mistaken for the awaited exception.
                    if (!(ex is T1 || ex is T2 || ex is T3))
                        throw;
                    thrown = true;
                    if (!expected)
                        Assert.Fail("Unexpected exception {0}: {1}", ex.GetType().Name, ex.Message);
                }

                // Only the first type is named in the message, even when two or three types were
                // accepted.
                if (expected && !thrown)
                    Assert.Fail("An exception {0} was expected.", typeof(T1).Name);
            }
        }

        /// <summary>
        /// Item type for the view model. It does not override Equals, so two instances with the
        /// same Value are distinct; the ContainsItem and IndexOfItem assertions below expect a
        /// fresh instance with an equal Value to be absent.
        /// </summary>
        public class ItemClass
        {
            public Int32 Value
            {
                get;
                set;
            }
        }

        public static class ItemRoutines
        {
            /// <summary>
            /// Creates one item of type T with the given Value; the new() constraint lets derived
            /// item types be built the same way.
            /// </summary>
            public static T Create<T>(int value) where T : ItemClass, new()
            {
                var result = new T();
                result.Value = value;
                return result;
            }

            /// <summary>
            /// Builds one item per value in the given order, so CreateMany&lt;T&gt;(3, 4) yields a
            /// collection whose first item has Value 3. An empty values array gives an empty
            /// collection.
            /// </summary>
            public static ObservableCollection<T> CreateMany<T>(params int[] values) where T : ItemClass, new()
            {
                Contract.Requires(values != null);
                Contract.Ensures(Contract.Result<ObservableCollection<T>>() != null);

                var result = new ObservableCollection<T>((from x in values select Create<T>(x)).ToList());
                return result;
            }
        }

        /// <summary>
        /// Runs the generic list test with the base item type.
        /// </summary>
        [TestMethod]
        public void ItemsTest()
        {
            ItemsTestHelper<ItemClass>();
        }

        /// <summary>
        /// Steps share one view model, and each assignment to Items starts from what the previous
        /// step left. Reordering steps therefore changes the notifications each step must expect.
        /// </summary>
        public void ItemsTestHelper<T>() where T : ItemClass, new()
        {
            var target = new ItemSelectorViewModel<T>();

            PropertyChangedValidator validator = new PropertyChangedValidator();
            ValidatorRoutines.InitHandlers(validator, target);

            ObservableCollection<T> expected;

            // 1st test - setting null list

            expected = null;

            // Assigning null to a fresh view model must raise nothing and leave Items as a
            // non-null empty collection.
            validator.ValidProperties = ValidatorRoutines.GetProperties();
            validator.InvalidProperties = ValidatorRoutines.GetProperties(AllPropertiesForItems);

            ValidatorRoutines.AssertValidation(validator, false, () => target.Items = expected);

            // From here, each assignment in the second test must raise exactly one notification,
            // Items, and no SelectionChanged. ValidProperties is now [Items] and the other three
            // names stay forbidden.
            validator.MoveToValid(propItems);

            var actual = target.Items;
            Assert.IsNotNull(actual);
            Assert.AreEqual(0, actual.Count);

            // 2nd test - setting empty list

            ValidatorRoutines.AssertValidation(validator, false, () => target.Items = expected);

            // A new empty collection, a different instance each time, still counts only as an
            // Items change.
            expected = new ObservableCollection<T>();

            ValidatorRoutines.AssertValidation(validator, false, () => target.Items = expected);

            expected = new ObservableCollection<T>();

            ValidatorRoutines.AssertValidation(validator, false, () => target.Items = expected);

            // 3rd test - setting the same list

            validator.ValidProperties = ValidatorRoutines.GetProperties();
            validator.InvalidProperties = ValidatorRoutines.GetProperties(AllPropertiesForItems);

            // Assigning the collection that Items already returns must raise nothing and keep that
            // same instance.
            expected = target.Items;

            ValidatorRoutines.AssertValidation(validator, false, () => target.Items = expected);

            actual = target.Items;
            Assert.AreSame(expected, actual);

            // 4th test - setting non-empty list

            validator.ValidProperties = ValidatorRoutines.GetProperties(AllPropertiesForItems);
            validator.InvalidProperties = ValidatorRoutines.GetProperties();

            // First non-empty list: going from zero items to one, all four list properties change
            // and SelectionChanged fires, with the first item selected at index 0.
            expected = ItemRoutines.CreateMany<T>(1);

            ValidatorRoutines.AssertValidation(validator, true, () => target.Items = expected);

            actual = target.Items;
            CollectionAssert.AreEquivalent(expected, actual);

            Assert.AreEqual(1, target.ItemsCount);

            Assert.AreSame(expected.First(), target.SelectedItem);
            Assert.AreEqual(0, target.SelectedIndex);

            Assert.IsTrue(target.ContainsItem(expected.First()));
            // A separate instance with the same Value 1 must not be found, because ItemClass
            // compares by reference.
            Assert.IsFalse(target.ContainsItem(ItemRoutines.Create<T>(1)));

            Assert.AreEqual(0, target.IndexOfItem(expected.First()));
            Assert.AreEqual(-1, target.IndexOfItem(ItemRoutines.Create<T>(1)));

            validator.ValidProperties = ValidatorRoutines.GetProperties();
            validator.InvalidProperties = ValidatorRoutines.GetProperties(AllPropertiesForItems);

            expected = target.Items;

            ValidatorRoutines.AssertValidation(validator, false, () => target.Items = expected);

            actual = target.Items;
            Assert.AreSame(expected, actual);

            // Replacing [1] with [2] keeps the count at 1 and the index at 0, so only Items and
            // SelectedItem may be raised, and SelectionChanged must fire.
            validator.ValidProperties = ValidatorRoutines.GetProperties(propItems, propSelectedItem);
            validator.InvalidProperties = ValidatorRoutines.GetProperties(propItemsCount, propSelectedIndex);

            expected = ItemRoutines.CreateMany<T>(2);
            ValidatorRoutines.AssertValidation(validator, true, () => target.Items = expected);

            actual = target.Items;
            CollectionAssert.AreEquivalent(expected, actual);

            Assert.AreEqual(1, target.ItemsCount);

            Assert.AreEqual(0, target.SelectedIndex);
            Assert.AreEqual(expected.First(), target.SelectedItem);

            // Replacing [2] with [3, 4] changes the count from 1 to 2, so ItemsCount joins Items
            // and SelectedItem; the index stays 0.
            validator.ValidProperties = ValidatorRoutines.GetProperties(propItems, propSelectedItem, propItemsCount);
            validator.InvalidProperties = ValidatorRoutines.GetProperties(propSelectedIndex);

            expected = ItemRoutines.CreateMany<T>(3, 4);
            ValidatorRoutines.AssertValidation(validator, true, () => target.Items = expected);

            actual = target.Items;
            CollectionAssert.AreEquivalent(expected, actual);

            Assert.AreEqual(2, target.ItemsCount);

            Assert.AreEqual(0, target.SelectedIndex);
            Assert.AreEqual(expected.First(), target.SelectedItem);

            validator.ValidProperties = ValidatorRoutines.GetProperties(propItems, propSelectedItem);
            validator.InvalidProperties = ValidatorRoutines.GetProperties(propItemsCount, propSelectedIndex);

            // The new list holds a new item 5 followed by the currently selected item 3. The
            // selection must reset to index 0, item 5, rather than follow item 3 to index 1.
            // SelectedItem therefore changes, while ItemsCount (2) and SelectedIndex (0) do not.
            expected = new ObservableCollection<T>(new T[] { ItemRoutines.Create<T>(5), target.SelectedItem });
            ValidatorRoutines.AssertValidation(validator, true, () => target.Items = expected);

            actual = target.Items;
            CollectionAssert.AreEquivalent(expected, actual);

            Assert.AreEqual(2, target.ItemsCount);

            Assert.AreEqual(0, target.SelectedIndex);
            Assert.AreEqual(expected.First(), target.SelectedItem);

            ValidatorRoutines.RemoveHandlers(validator, target);
        }

        [TestMethod]
        public void SelectedIndexTest()
        {
            // Runs the generic selected-index test with the base item type.
            SelectedIndexTestHelper<ItemClass>();
        }

        public void SelectedIndexTestHelper<T>() where T : ItemClass, new()
        {
            var target = new ItemSelectorViewModel<T>();

            PropertyChangedValidator validator = new PropertyChangedValidator();
            ValidatorRoutines.InitHandlers(validator, target);

            // An empty valid list with all list properties forbidden means the first two steps
            // must raise nothing.
            validator.ValidProperties = ValidatorRoutines.GetProperties();
            validator.InvalidProperties = ValidatorRoutines.GetProperties(AllPropertiesForItems);

            int expected;

            // 1st test - reading initial value on empty list

            expected = -1;
            // Starts at 0, not -1, so the assertion passes only if reading SelectedIndex actually
            // wrote -1 into it.
            var actual = 0;

            ValidatorRoutines.AwaitException<ArgumentException, ArgumentOutOfRangeException>(false, () => actual = target.SelectedIndex);
            Assert.AreEqual(expected, actual);

            // 2nd test - setting initial 0 value on empty list

            expected = -1;

            // AssertValidation wraps AwaitException here, so the expected ArgumentException is
            // caught inside and the no-notification checks still run afterwards. Setting index 0
            // on an empty list must throw and leave the index at -1.
            ValidatorRoutines.AssertValidation(validator, false, () =>
                ValidatorRoutines.AwaitException<ArgumentException>(true, () => target.SelectedIndex = 0));
            actual = target.SelectedIndex;
            Assert.AreEqual(expected, actual);

            Assert.IsNull(target.SelectedItem);

            // 3rd test - setting a list with one item

            validator.ValidProperties = ValidatorRoutines.GetProperties(AllPropertiesForItems);
            validator.InvalidProperties = ValidatorRoutines.GetProperties();

            expected = 0;

            // Assigning [1] fills the empty list, so all four list properties are raised and index
            // 0 becomes selected.
            ValidatorRoutines.AssertValidation(validator, true, () => target.Items = ItemRoutines.CreateMany<T>(1));
            actual = target.SelectedIndex;
            Assert.AreEqual(expected, actual);

            Assert.IsNotNull(target.SelectedItem);
            Assert.IsTrue(target.SelectedItem.Value == 1);

            // 4th test - setting -1 value on non-empty list

            validator.ValidProperties = ValidatorRoutines.GetProperties();
            validator.InvalidProperties = ValidatorRoutines.GetProperties(AllPropertiesForItems);

            expected = 0;

            // On a one-item list, -1 must throw ArgumentOutOfRangeException, raise nothing and
            // keep index 0 with item 1. Index 1 in the next step is rejected the same way because
            // it is past the only item.
            ValidatorRoutines.AssertValidation(validator, false, () =>
                ValidatorRoutines.AwaitException<ArgumentOutOfRangeException>(true, () => target.SelectedIndex = -1));
            actual = target.SelectedIndex;
            Assert.AreEqual(expected, actual);

            Assert.IsNotNull(target.SelectedItem);
            Assert.IsTrue(target.SelectedItem.Value == 1);

            // 5th test - setting value 1 that is out of range

            expected = 0;

            ValidatorRoutines.AssertValidation(validator, false, () =>
                ValidatorRoutines.AwaitException<ArgumentOutOfRangeException>(true, () => target.SelectedIndex = 1));
            actual = target.SelectedIndex;
            Assert.AreEqual(expected, actual);

            Assert.IsNotNull(target.SelectedItem);
            Assert.IsTrue(target.SelectedItem.Value == 1);

            // 6th test - setting a list with two items

            validator.ValidProperties = ValidatorRoutines.GetProperties(propItems, propItemsCount, propSelectedItem);
            validator.InvalidProperties = ValidatorRoutines.GetProperties(propSelectedIndex);

            expected = 0;

            // Replacing [1] with [2, 3] raises the count change (1 to 2) and the item change (1 to
            // 2). The index stays 0, so SelectedIndex must not be raised.
            ValidatorRoutines.AssertValidation(validator, true, () => target.Items = ItemRoutines.CreateMany<T>(2, 3));
            actual = target.SelectedIndex;
            Assert.AreEqual(expected, actual);

            Assert.IsNotNull(target.SelectedItem);
            Assert.IsTrue(target.SelectedItem.Value == 2);

            // 7th test - changing to index 1

            validator.ValidProperties = ValidatorRoutines.GetProperties(propSelectedItem, propSelectedIndex);
            validator.InvalidProperties = ValidatorRoutines.GetProperties(propItems, propItemsCount);

            expected = 1;

            // Moving from index 0 to 1 changes only the selection, so Items and ItemsCount stay
            // forbidden; the selected item becomes Value 3.
            ValidatorRoutines.AssertValidation(validator, true, () =>
                ValidatorRoutines.AwaitException<ArgumentException, ArgumentOutOfRangeException>(false, () => target.SelectedIndex = 1));
            actual = target.SelectedIndex;
            Assert.AreEqual(expected, actual);

            Assert.IsNotNull(target.SelectedItem);
            Assert.IsTrue(target.SelectedItem.Value == 3);

            // 8th test - setting the same index 1 again

            validator.ValidProperties = ValidatorRoutines.GetProperties();
            validator.InvalidProperties = ValidatorRoutines.GetProperties(AllPropertiesForItems);

            expected = 1;

            // Reassigning the current index must raise no notifications and no SelectionChanged.
            ValidatorRoutines.AssertValidation(validator, false, () =>
                ValidatorRoutines.AwaitException<ArgumentException, ArgumentOutOfRangeException>(false, () => target.SelectedIndex = 1));
            actual = target.SelectedIndex;
            Assert.AreEqual(expected, actual);

            Assert.IsNotNull(target.SelectedItem);
            Assert.IsTrue(target.SelectedItem.Value == 3);

            // 9th test - changing to index 0

            validator.ValidProperties = ValidatorRoutines.GetProperties(propSelectedItem, propSelectedIndex);
            validator.InvalidProperties = ValidatorRoutines.GetProperties(propItems, propItemsCount);

            expected = 0;

            ValidatorRoutines.AssertValidation(validator, true, () =>
                ValidatorRoutines.AwaitException<ArgumentException, ArgumentOutOfRangeException>(false, () => target.SelectedIndex = 0));
            actual = target.SelectedIndex;
            Assert.AreEqual(expected, actual);

            Assert.IsNotNull(target.SelectedItem);
            Assert.IsTrue(target.SelectedItem.Value == 2);

            // 10th test - removing an item that is not current

            validator.ValidProperties = ValidatorRoutines.GetProperties(propItemsCount);
            validator.InvalidProperties = ValidatorRoutines.GetProperties(propItems, propSelectedIndex, propSelectedItem);

            expected = 0;

            // Removing item 3 while item 2 at index 0 is selected changes only ItemsCount. The
            // selection and its index are untouched, so no SelectionChanged is expected.
            ValidatorRoutines.AssertValidation(validator, false, () => target.Items.Remove(target.Items.First(x => x.Value == 3)));
            actual = target.SelectedIndex;
            Assert.AreEqual(expected, actual);

            Assert.AreEqual(1, target.ItemsCount);

            Assert.IsNotNull(target.SelectedItem);
            Assert.IsTrue(target.SelectedItem.Value == 2);

            // 11th test - inserting an item in the beginning

            validator.ValidProperties = ValidatorRoutines.GetProperties(propItemsCount, propSelectedIndex);
            validator.InvalidProperties = ValidatorRoutines.GetProperties(propItems, propSelectedItem);

            expected = 1;

            // Inserting item 4 at the front shifts the selected item 2 from index 0 to 1.
            // SelectedIndex and ItemsCount are raised and SelectionChanged fires, while
            // SelectedItem stays item 2 and must not be raised.
            ValidatorRoutines.AssertValidation(validator, true, () => target.Items.Insert(0, ItemRoutines.Create<T>(4)));
            actual = target.SelectedIndex;
            Assert.AreEqual(expected, actual);

            Assert.AreEqual(2, target.ItemsCount);

            Assert.IsNotNull(target.SelectedItem);
            Assert.IsTrue(target.SelectedItem.Value == 2);

            // 12th test - removing current item

            validator.ValidProperties = ValidatorRoutines.GetProperties(propItemsCount, propSelectedIndex, propSelectedItem);
            validator.InvalidProperties = ValidatorRoutines.GetProperties(propItems);

            expected = 0;

            // Removing the selected item 2 at index 1 from [4, 2] leaves [4]. The selection must
            // move to index 0, item 4, so index, item and count are all raised.
            ValidatorRoutines.AssertValidation(validator, true, () => target.Items.RemoveAt(target.SelectedIndex));
            actual = target.SelectedIndex;
            Assert.AreEqual(expected, actual);

            Assert.AreEqual(1, target.ItemsCount);

            Assert.IsNotNull(target.SelectedItem);
            Assert.IsTrue(target.SelectedItem.Value == 4);

            // 13th test - removing all items

            validator.ValidProperties = ValidatorRoutines.GetProperties(propItemsCount, propSelectedIndex, propSelectedItem);
            validator.InvalidProperties = ValidatorRoutines.GetProperties(propItems);

            expected = -1;

            // Clearing the list drops the selection to index -1 and a null item. The same lists
            // stay in force for the next step, where adding item 5 to the empty list raises count,
            // index and item again.
            ValidatorRoutines.AssertValidation(validator, true, () => target.Items.Clear());
            actual = target.SelectedIndex;
            Assert.AreEqual(expected, actual);

            Assert.AreEqual(0, target.ItemsCount);

            Assert.IsNull(target.SelectedItem);

            // 14th test - adding one item to empty list

            expected = 0;

            ValidatorRoutines.AssertValidation(validator, true, () => target.Items.Add(ItemRoutines.Create<T>(5)));
            actual = target.SelectedIndex;
            Assert.AreEqual(expected, actual);

            Assert.AreEqual(1, target.ItemsCount);

            Assert.IsNotNull(target.SelectedItem);
            Assert.IsTrue(target.SelectedItem.Value == 5);

            // 15th test - selecting an added item

            validator.ValidProperties = ValidatorRoutines.GetProperties(AllPropertiesForItems);
            validator.InvalidProperties = ValidatorRoutines.GetProperties();

            // These statements run outside AssertValidation: the handler still checks their
            // notifications, but they collect unverified until the next AssertValidation clears
            // the list. After item 6 is added to [5], IndexOfItem returns 1, and selecting it
            // gives index 1.
            target.Items.Add(ItemRoutines.Create<T>(6));

            expected = 1;

            target.SelectedIndex = target.IndexOfItem(target.Items.First(x => x.Value == 6));
            actual = target.SelectedIndex;
            Assert.AreEqual(expected, actual);

            // 16th test - changing item list in one assignment

            expected = 0;

            // Replacing [5, 6] (index 1 selected) with [7] changes Items, count (2 to 1), index (1
            // to 0) and item, matching the full list set above.
            ValidatorRoutines.AssertValidation(validator, true, () =>  target.Items = ItemRoutines.CreateMany<T>(7));
            actual = target.SelectedIndex;
            Assert.AreEqual(expected, actual);

            ValidatorRoutines.RemoveHandlers(validator, target);
        }

        [TestMethod]
        public void SelectedItemTest()
        {
            SelectedItemTestHelper<ItemClass>();
        }

        /// <summary>
        /// As in the index test, the steps share one view model and build on its state.
        /// </summary>
        public void SelectedItemTestHelper<T>() where T : ItemClass, new()
        {
            var target = new ItemSelectorViewModel<T>();

            PropertyChangedValidator validator = new PropertyChangedValidator();
            ValidatorRoutines.InitHandlers(validator, target);

            Assert.IsNull(target.SelectedItem);

            validator.ValidProperties = ValidatorRoutines.GetProperties();
            validator.InvalidProperties = ValidatorRoutines.GetProperties(AllPropertiesForItems);

            T expected;

            // 1st test - setting null item

            expected = null;

            // Here AwaitException wraps AssertValidation, the reverse of the index test. When the
            // awaited exception is thrown, the selection and count checks are skipped and only the
            // handler guards against forbidden notifications. Assigning null on an empty list must
            // not throw and must leave SelectedItem null.
            ValidatorRoutines.AwaitException<ArgumentNullException>(false, () =>
                ValidatorRoutines.AssertValidation(validator, false, () => target.SelectedItem = expected));

            var actual = target.SelectedItem;
            Assert.AreSame(expected, actual);

            // 2nd test - setting non-existing item

            expected = null;

            // An item not in the list must be rejected with ArgumentException and leave
            // SelectedItem null.
            ValidatorRoutines.AwaitException<ArgumentException>(true, () =>
                ValidatorRoutines.AssertValidation(validator, false, () => target.SelectedItem = ItemRoutines.Create<T>(0)));

            actual = target.SelectedItem;
            Assert.AreSame(expected, actual);

            // from the third test on we always add a new value that may be also set later

            validator.ValidProperties = ValidatorRoutines.GetProperties(AllPropertiesForItems);
            validator.InvalidProperties = ValidatorRoutines.GetProperties();

            expected = ItemRoutines.Create<T>(1);
            // Adding the first item through the collection rather than through Items must still
            // raise all four list properties and select that item.
            ValidatorRoutines.AssertValidation(validator, true, () => target.Items.Add(expected));

            actual = target.SelectedItem;
            Assert.AreSame(expected, actual);

            Assert.AreEqual(target.IndexOfItem(expected), target.SelectedIndex);

            // 3rd test - setting the already selected item

            validator.ValidProperties = ValidatorRoutines.GetProperties();
            validator.InvalidProperties = ValidatorRoutines.GetProperties(AllPropertiesForItems);

            // Reassigning the selected item must throw neither exception and raise nothing.
            ValidatorRoutines.AwaitException<ArgumentNullException, ArgumentException>(false, () =>
                ValidatorRoutines.AssertValidation(validator, false, () => target.SelectedItem = expected));

            actual = target.SelectedItem;
            Assert.AreSame(expected, actual);

            Assert.AreEqual(target.IndexOfItem(expected), target.SelectedIndex);

            // 4th test - setting null or non-existing item when added

            ValidatorRoutines.AwaitException<ArgumentNullException>(true, () =>
                ValidatorRoutines.AssertValidation(validator, false, () => target.SelectedItem = null));

            // A rejected null leaves item 1 selected; the next step checks the same for an item
            // that is not in the list.
            actual = target.SelectedItem;
            Assert.AreSame(expected, actual);

            ValidatorRoutines.AwaitException<ArgumentException>(true, () =>
                ValidatorRoutines.AssertValidation(validator, false, () => target.SelectedItem = ItemRoutines.Create<T>(0)));

            actual = target.SelectedItem;
            Assert.AreSame(expected, actual);

            // from the 5th test on we always add a new value not always keeping the former selected value

            validator.ValidProperties = ValidatorRoutines.GetProperties(propItemsCount, propSelectedIndex);
            validator.InvalidProperties = ValidatorRoutines.GetProperties(propItems, propSelectedItem);

            // Inserting item 2 before the selected item 1 shifts it to index 1, so count and index
            // change while the item does not.
            ValidatorRoutines.AssertValidation(validator, true, () => target.Items.Insert(0, ItemRoutines.Create<T>(2)));

            actual = target.SelectedItem;
            Assert.AreSame(expected, actual);

            Assert.AreEqual(1, target.IndexOfItem(actual));

            // 5th test - setting first value

            validator.ValidProperties = ValidatorRoutines.GetProperties(propSelectedItem, propSelectedIndex);
            validator.InvalidProperties = ValidatorRoutines.GetProperties(propItems, propItemsCount);

            // Selecting item 2 at index 0 changes only SelectedItem and SelectedIndex. The next
            // step selects item 1 back at index 1 under the same lists.
            expected = target.Items.First(x => x.Value == 2);

            ValidatorRoutines.AwaitException<ArgumentNullException, ArgumentException>(false, () =>
                ValidatorRoutines.AssertValidation(validator, true, () => target.SelectedItem = expected));

            actual = target.SelectedItem;
            Assert.AreSame(expected, actual);

            Assert.AreEqual(0, target.IndexOfItem(actual));

            // 6th test - setting second value

            expected = target.Items.First(x => x.Value == 1);

            ValidatorRoutines.AwaitException<ArgumentNullException, ArgumentException>(false, () =>
                ValidatorRoutines.AssertValidation(validator, true, () => target.SelectedItem = expected));

            actual = target.SelectedItem;
            Assert.AreSame(expected, actual);

            Assert.AreEqual(1, target.IndexOfItem(actual));

            // 7th test - removing first value

            validator.ValidProperties = ValidatorRoutines.GetProperties(propItemsCount, propSelectedIndex);
            validator.InvalidProperties = ValidatorRoutines.GetProperties(propItems, propSelectedItem);

            // Removing item 2 from [2, 1] keeps item 1 selected but moves it from index 1 to 0, so
            // count and index are raised and SelectedItem is not.
            ValidatorRoutines.AssertValidation(validator, true,
                () => target.Items.Remove(target.Items.First(x => x.Value == 2)));

            actual = target.SelectedItem;
            Assert.AreSame(expected, actual);

            Assert.AreEqual(0, target.IndexOfItem(actual));

            // 8th test - removing all values

            validator.ValidProperties = ValidatorRoutines.GetProperties(propItemsCount, propSelectedIndex, propSelectedItem);
            validator.InvalidProperties = ValidatorRoutines.GetProperties(propItems);

            // Kept so the last assertion can check that the cleared list no longer contains the
            // former selection.
            var oldSelected = target.Items.First();
            expected = null;

            ValidatorRoutines.AssertValidation(validator, true, () => target.Items.Clear());

            actual = target.SelectedItem;
            Assert.AreSame(expected, actual);
            Assert.IsTrue(target.IndexOfItem(oldSelected) < 0);

            ValidatorRoutines.RemoveHandlers(validator, target);
        }

        [TestMethod]
        public void IsReadOnlyTest()
        {
            IsReadOnlyTestHelper<ItemClass>();
        }

        public void IsReadOnlyTestHelper<T>() where T : ItemClass, new()
        {
            var target = new ItemSelectorViewModel<T>();
            // Assigned before the validator subscribes, so the notifications from this setup go
            // unchecked.
            target.Items = ItemRoutines.CreateMany<T>(1, 2, 3);

            PropertyChangedValidator validator = new PropertyChangedValidator();
            ValidatorRoutines.InitHandlers(validator, target);

            validator.ValidProperties = ValidatorRoutines.GetProperties(propIsReadOnly);
            validator.InvalidProperties = ValidatorRoutines.GetProperties(propItems, propItemsCount, propSelectedIndex, propSelectedItem);

            bool expected;

            // 1st test - sets IsReadOnly value to true

            expected = true;

            // Turning read-only on must not throw, must raise only IsReadOnly and must not fire
            // SelectionChanged.
            ValidatorRoutines.AwaitException<InvalidOperationException>(false, () =>
                ValidatorRoutines.AssertValidation(validator, false, () => target.IsReadOnly = expected));

            var actual = target.IsReadOnly;
            Assert.AreEqual(expected, actual);

            // 2nd test - try to change items while IsReadOnly is true

            validator.ValidProperties = ValidatorRoutines.GetProperties();
            // With all five properties forbidden, each of the next three writes must throw
            // InvalidOperationException and raise nothing. Because AwaitException wraps
            // AssertValidation, only the handler's checks apply to these failing writes.
            validator.InvalidProperties = ValidatorRoutines.GetProperties(AllProperties);

            ValidatorRoutines.AwaitException<InvalidOperationException>(true, () =>
                ValidatorRoutines.AssertValidation(validator, false, () => target.Items = ItemRoutines.CreateMany<T>(5, 6, 7)));

            // 3rd test - try to change selected index while IsReadOnly is true

            ValidatorRoutines.AwaitException<InvalidOperationException>(true, () =>
                ValidatorRoutines.AssertValidation(validator, false, () => target.SelectedIndex = 0));

            // 4th test - try to change selected item while IsReadOnly is true

            ValidatorRoutines.AwaitException<InvalidOperationException>(true, () =>
                ValidatorRoutines.AssertValidation(validator, false, () => target.SelectedItem = target.Items.First()));

            // from the 5th test on we always change IsReadOnly value to false first

            validator.ValidProperties = ValidatorRoutines.GetProperties(propIsReadOnly);
            validator.InvalidProperties = ValidatorRoutines.GetProperties(propItems, propItemsCount, propSelectedIndex, propSelectedItem);

            expected = false;

            // Turning read-only off again raises only IsReadOnly.
            ValidatorRoutines.AwaitException<InvalidOperationException>(false, () =>
                ValidatorRoutines.AssertValidation(validator, false, () => target.IsReadOnly = expected));

            actual = target.IsReadOnly;
            Assert.AreEqual(expected, actual);

            validator.ValidProperties = ValidatorRoutines.GetProperties(propItems, propSelectedItem);
            validator.InvalidProperties = ValidatorRoutines.GetProperties(propItemsCount, propSelectedIndex, propIsReadOnly);

            // Replacing [1, 2, 3] with [5, 6, 7] keeps the count at 3 and the index at 0, so only
            // Items and SelectedItem change and SelectionChanged fires.
            ValidatorRoutines.AwaitException<InvalidOperationException>(false, () =>
                ValidatorRoutines.AssertValidation(validator, true, () => target.Items = ItemRoutines.CreateMany<T>(5, 6, 7)));

            var newItem = target.Items.First();
            Assert.IsTrue(newItem.Value == 5);

            // 6th test - try to change selected item after changing IsReadOnly value to false

            validator.ValidProperties = ValidatorRoutines.GetProperties(propSelectedItem, propSelectedIndex);
            validator.InvalidProperties = ValidatorRoutines.GetProperties(propItems, propItemsCount, propIsReadOnly);

            // Selecting item 6 moves the index from 0 to 1, so SelectedItem and SelectedIndex
            // change; Items, ItemsCount and IsReadOnly must not.
            ValidatorRoutines.AwaitException<InvalidOperationException>(false, () =>
                ValidatorRoutines.AssertValidation(validator, true, () => target.SelectedItem = target.Items.First(x => x.Value == 6)));

            var expectedValue = 6;
            var valueActual = target.SelectedItem;
            Assert.AreEqual(expectedValue, valueActual.Value);

            // 7th test - try to change selected index after changing IsReadOnly value to false

            var selectedValue = 7;
            // IndexOfItem on [5, 6, 7] gives 2 for item 7. Setting that index must raise the same
            // pair as the previous step, whose lists are still in force.
            var selectedIndex = target.IndexOfItem(target.Items.First(x => x.Value == selectedValue));

            ValidatorRoutines.AwaitException<InvalidOperationException>(false, () =>
                ValidatorRoutines.AssertValidation(validator, true, () => target.SelectedIndex = selectedIndex));

            var expectedInt = selectedValue;
            var actualValue = target.SelectedItem;
            Assert.AreEqual(expectedInt, actualValue.Value);

            var actualIndex = target.SelectedIndex;
            Assert.AreEqual(selectedIndex, actualIndex);

            ValidatorRoutines.RemoveHandlers(validator, target);
        }
    }
}
