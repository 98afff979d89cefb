/*
 * Checks RStateContext, a holder of six state values (counter value, counter-initialized flag,
 * counter state, previous chain, current chain and object position), through its constructors,
 * Clone, Equals, GetHashCode, AsReadOnly and per-property accessors. Each test builds fresh
 * contexts, so tests share no state beyond the static instances handed out by each state type's
 * Get, None and Default members. Many assertions use AreSame, so they depend on those members
 * returning shared instances rather than new objects per call. Property tests subscribe to
 * PropertyChanged before assigning anything, so any event raised later, whether from the plain
 * setter or from IRStateMutableContextState.SetValue<T>, must carry the name of the property under
 * test.
 */
namespace Raise.Tests
{
    using System;
    using Microsoft.VisualStudio.TestTools.UnitTesting;
    using Raise.Language.RStates;

    /// <summary>
    ///  A test class for RStateContext.
    /// </summary>
    [TestClass]
    public class RStateContextTest
    {
        #region Additional test attributes
        /// <summary>
        /// Backing store for TestContext; MSTest assigns it before each test runs, and no test here
        /// reads it.
        /// </summary>
        private TestContext testContextInstance;

        /// <summary>
        ///  Gets or sets the test context which provides information about and
        ///  functionality for the current test run.
        /// </summary>
        public TestContext TestContext
        {
            get
            {
                return this.testContextInstance;
            }

            set
            {
                this.testContextInstance = value;
            }
        }
        #endregion

        #region Constructors Tests
        /// <summary>
        /// Tests creation from another instance.
        /// </summary>
        [TestMethod]
        public void RStateContextConstructorTest()
        {
            // The original is typed as IRStateContextState, so the copy below is built from the
            // read-only interface view. Every property is set to a non-default value so that a
            // constructor which ignored its argument would be caught.
            IRStateContextState original = new RStateContext()
            {
                CounterValue = CounterValue.Get(5),
                PreviousChain = PreviousChain.Get("A"),
                CurrentChain = CurrentChain.Get("D"),
                CounterInitializedState = CounterInitializedState.True,
                CounterState = CounterState.Initialized,
                ObjectPosition = ObjectPosition.ForwardRight,
            };

            // Builds a second context from the first; the asserts that follow check that it holds
            // the original's values.
            RStateContext copy = new RStateContext(original);

            // AreSame requires the copy to hold the very same instance, not just an equal one. The
            // IsFalse check beside it rules out a pass where both sides are merely the shared
            // Default instance.
            Assert.AreSame(original.CounterValue, copy.CounterValue);
            Assert.IsFalse(original.CounterValue.IsDefault);

            Assert.AreSame(original.PreviousChain, copy.PreviousChain);
            Assert.IsFalse(original.PreviousChain.IsDefault);

            Assert.AreSame(original.CurrentChain, copy.CurrentChain);
            Assert.IsFalse(original.CurrentChain.IsDefault);

            Assert.AreSame(original.CounterInitializedState, copy.CounterInitializedState);
            Assert.IsFalse(original.CounterInitializedState.IsDefault);

            Assert.AreSame(original.CounterState, copy.CounterState);
            Assert.IsFalse(original.CounterState.IsDefault);

            Assert.AreSame(original.ObjectPosition, copy.ObjectPosition);
            Assert.IsFalse(original.ObjectPosition.IsDefault);

            // Every property on the copy is reassigned to a value that differs from the
            // original's, and CurrentChain moves from "D" to "B".
            copy.CounterValue = CounterValue.None;
            copy.PreviousChain = PreviousChain.None;
            copy.CurrentChain = CurrentChain.Get("B");
            copy.CounterInitializedState = CounterInitializedState.False;
            copy.CounterState = CounterState.NotInitialized;
            copy.ObjectPosition = ObjectPosition.None;

            // These checks pass only if changing the copy leaves the original untouched, so the
            // two contexts must not share storage.
            Assert.AreNotSame(original.CounterValue, copy.CounterValue);
            Assert.AreNotSame(original.PreviousChain, copy.PreviousChain);
            Assert.AreNotSame(original.CurrentChain, copy.CurrentChain);
            Assert.AreNotSame(original.CounterInitializedState, copy.CounterInitializedState);
            Assert.AreNotSame(original.CounterState, copy.CounterState);
            Assert.AreNotSame(original.ObjectPosition, copy.ObjectPosition);
        }

        /// <summary>
        /// Tests default creation.
        /// </summary>
        [TestMethod]
        public void RStateContextConstructorTest1()
        {
            // A context built without arguments is expected to start with each property at its
            // type's Default instance.
            RStateContext target = new RStateContext();
            
            // Each pair checks both identity with the static Default and that this instance
            // reports IsDefault as true, so either check failing alone is caught.
            Assert.AreSame(target.CounterInitializedState, CounterInitializedState.Default);
            Assert.IsTrue(target.CounterInitializedState.IsDefault);

            Assert.AreSame(target.CounterState, CounterState.Default);
            Assert.IsTrue(target.CounterState.IsDefault);

            Assert.AreSame(target.CounterValue, CounterValue.Default);
            Assert.IsTrue(target.CounterValue.IsDefault);

            Assert.AreSame(target.CurrentChain, CurrentChain.Default);
            Assert.IsTrue(target.CurrentChain.IsDefault);

            Assert.AreSame(target.ObjectPosition, ObjectPosition.Default);
            Assert.IsTrue(target.ObjectPosition.IsDefault);

            Assert.AreSame(target.PreviousChain, PreviousChain.Default);
            Assert.IsTrue(target.PreviousChain.IsDefault);
        }
        #endregion

        /// <summary>
        /// A test for Clone.
        /// </summary>
        [TestMethod]
        public void CloneTest()
        {
            RStateContext target = new RStateContext();
            target.ObjectPosition = ObjectPosition.Right;
            // The cast turns a CurrentChain into a PreviousChain, and the assert below expects the
            // result to be the same instance PreviousChain.Get("D") returns. The conversion must
            // therefore resolve to the shared instance for the same name.
            target.PreviousChain = (PreviousChain)CurrentChain.Get("D");

            Assert.AreSame(PreviousChain.Get("D"), target.PreviousChain);
            
            // This is an alias of target, not a copy, so every later change through expected also
            // changes target.
            RStateContext expected = target;
            RStateContext copy = target.Clone();

            // AreEqual goes through Equals, so the clone must match by value while being a
            // separate object.
            Assert.AreEqual(expected, copy);

            // Any PropertyChanged raised on the clone fails the test. This proves that the later
            // changes to the source neither reach the clone nor fire its event.
            copy.PropertyChanged += (s, e) => Assert.Fail();

            // The source may raise PropertyChanged only for ObjectPosition, which is the one
            // property changed below.
            expected.PropertyChanged += (s, e) =>
                    {
                        Assert.AreEqual(e.PropertyName, "ObjectPosition");
                    };

            // Backward differs from Right, so the source and clone must now compare unequal.
            expected.ObjectPosition = ObjectPosition.Backward;

            Assert.AreNotEqual(expected, copy);

            // Setting Right back must restore equality. This shows Equals compares current values
            // and is not affected by the earlier change.
            expected.ObjectPosition = ObjectPosition.Right;

            Assert.AreEqual(expected, copy);
        }

        /// <summary>
        /// A test for Equals.
        /// </summary>
        [TestMethod]
        public void EqualsTest()
        {
            // The two contexts are built separately and differ from the defaults only in
            // CounterState.
            RStateContext target1 = new RStateContext()
            {
                CounterState = CounterState.Initialized
            };
            RStateContext target2 = new RStateContext()
            {
                CounterState = CounterState.Initialized
            };

            bool expected = true;

            // Equals is called through three overloads (the concrete type, the IRStateContextState
            // interface, and object), and all three must give the same answer.
            bool actual = target1.Equals(target2);

            Assert.AreEqual(expected, actual);

            actual = target1.Equals((IRStateContextState)target2);
            Assert.AreEqual(expected, actual);

            actual = target1.Equals((object)target2);
            Assert.AreEqual(expected, actual);

            // Changing a single property on one side must turn every overload's result to false.
            target2.CounterState = CounterState.NotInitialized;
            expected = false;

            actual = target1.Equals(target2);

            Assert.AreEqual(expected, actual);

            actual = target1.Equals((IRStateContextState)target2);
            Assert.AreEqual(expected, actual);

            actual = target1.Equals((object)target2);
            Assert.AreEqual(expected, actual);
        }

        /// <summary>
        /// A test for GetHashCode.
        /// </summary>
        [TestMethod]
        public void GetHashCodeTest()
        {
            RStateContext target1 = new RStateContext()
            {
                CounterState = CounterState.Initialized
            };

            // An equal but separately built context must produce the same hash, as the equality
            // check in EqualsTest requires.
            int expected = new RStateContext()
            {
                CounterState = CounterState.Initialized
            }.GetHashCode();
            int actual = target1.GetHashCode();

            Assert.AreEqual(expected, actual);

            // A default context differs from target1 only in CounterState, and this test demands a
            // different hash for it. The hash must therefore take CounterState into account.
            expected = new RStateContext().GetHashCode();
            actual = target1.GetHashCode();

            Assert.AreNotEqual(expected, actual);
        }

        #region Getter/Setter Tests
        /// <summary>
        /// Tests the CounterInitializedState and its associated methods.
        /// </summary>
        [TestMethod]
        public void CounterInitializedStateTest()
        {
            // The remaining property tests follow one pattern: set and read through the property,
            // read through GetValue<T>, then write through SetValue<T>. The type argument picks
            // which property is accessed.
            RStateContext target = new RStateContext();

            // This handler only checks the name of any event raised; it does not fail if no event
            // is raised.
            target.PropertyChanged += (s, e) => Assert.AreEqual("CounterInitializedState", e.PropertyName);

            CounterInitializedState state;

            // Getter
            {
                state = CounterInitializedState.True;
                target.CounterInitializedState = state;

                CounterInitializedState actual = target.CounterInitializedState;
                Assert.AreEqual(state, actual);

                // True is assigned first, then False, so the getter must reflect the latest write
                // rather than the first.
                target.CounterInitializedState = CounterInitializedState.False;
                actual = target.CounterInitializedState;
                Assert.AreNotEqual(state, actual);
            }

            // IRStateContextState.GetValue<T>
            {
                // Reading through the read-only interface must return the same value as the
                // property, which is False at this point.
                state = ((IRStateContextState)target).GetValue<CounterInitializedState>();

                CounterInitializedState actual = target.CounterInitializedState;
                Assert.AreEqual(state, actual);
            }

            // IRStateMutableContextState.SetValue<T>
            {
                // Writing True back through the mutable interface must be visible through the
                // ordinary property getter.
                state = CounterInitializedState.True;

                ((IRStateMutableContextState)target).SetValue<CounterInitializedState>(state);
                CounterInitializedState actual = target.CounterInitializedState;
                Assert.AreEqual(state, actual);
            }
        }

        /// <summary>
        /// Tests the CounterState and its associated methods.
        /// </summary>
        [TestMethod]
        public void CounterStateTest()
        {
            // Same pattern as above for CounterState, moving NotInitialized, then Initialized,
            // then NotInitialized again.
            RStateContext target = new RStateContext();

            target.PropertyChanged += (s, e) => Assert.AreEqual("CounterState", e.PropertyName);

            CounterState state;

            // Getter
            {
                state = CounterState.NotInitialized;
                target.CounterState = state;

                CounterState actual = target.CounterState;
                Assert.AreEqual(state, actual);

                target.CounterState = CounterState.Initialized;
                actual = target.CounterState;
                Assert.AreNotEqual(state, actual);
            }

            // IRStateContextState.GetValue<T>
            {
                // GetValue<CounterState> must pick the CounterState property by its type argument
                // and return Initialized here.
                state = ((IRStateContextState)target).GetValue<CounterState>();

                CounterState actual = target.CounterState;
                Assert.AreEqual(state, actual);
            }

            // IRStateMutableContextState.SetValue<T>
            {
                state = CounterState.NotInitialized;
                
                ((IRStateMutableContextState)target).SetValue<CounterState>(state);
                CounterState actual = target.CounterState;
                Assert.AreEqual(state, actual);
            }
        }

        /// <summary>
        /// Tests the CounterValue and its associated methods.
        /// </summary>
        [TestMethod]
        public void CounterValueTest()
        {
            // Counter values come from CounterValue.Get with small integers; Get(1) and Get(2)
            // must compare unequal.
            RStateContext target = new RStateContext();

            target.PropertyChanged += (s, e) => Assert.AreEqual("CounterValue", e.PropertyName);

            CounterValue state;

            // Getter
            {
                state = CounterValue.Get(1);
                target.CounterValue = state;

                CounterValue actual = target.CounterValue;
                Assert.AreEqual(state, actual);

                target.CounterValue = CounterValue.Get(2);
                actual = target.CounterValue;
                Assert.AreNotEqual(state, actual);
            }

            // IRStateContextState.GetValue<T>
            {
                state = ((IRStateContextState)target).GetValue<CounterValue>();

                CounterValue actual = target.CounterValue;
                Assert.AreEqual(state, actual);
            }

            // IRStateMutableContextState.SetValue<T>
            {
                // Writing CounterValue.None through SetValue<T> must be readable back through the
                // property.
                state = CounterValue.None;

                ((IRStateMutableContextState)target).SetValue<CounterValue>(state);
                CounterValue actual = target.CounterValue;
                Assert.AreEqual(state, actual);
            }
        }

        /// <summary>
        /// Tests the CurrentChain and its associated methods.
        /// </summary>
        [TestMethod]
        public void CurrentChainTest()
        {
            // Chains are looked up by name; Get("B") and Get("A") must compare unequal.
            RStateContext target = new RStateContext();

            target.PropertyChanged += (s, e) => Assert.AreEqual("CurrentChain", e.PropertyName);

            CurrentChain state;

            // Getter
            {
                state = CurrentChain.Get("B");
                target.CurrentChain = state;

                CurrentChain actual = target.CurrentChain;
                Assert.AreEqual(state, actual);

                target.CurrentChain = CurrentChain.Get("A");
                actual = target.CurrentChain;
                Assert.AreNotEqual(state, actual);
            }

            // IRStateContextState.GetValue<T>
            {
                state = ((IRStateContextState)target).GetValue<CurrentChain>();

                CurrentChain actual = target.CurrentChain;
                Assert.AreEqual(state, actual);
            }

            // IRStateMutableContextState.SetValue<T>
            {
                // Writing CurrentChain.Default through SetValue<T> checks that the default
                // instance can be assigned like any other chain.
                state = CurrentChain.Default;

                ((IRStateMutableContextState)target).SetValue<CurrentChain>(state);
                CurrentChain actual = target.CurrentChain;
                Assert.AreEqual(state, actual);
            }
        }

        /// <summary>
        /// Tests the ObjectPosition and its associated methods.
        /// </summary>
        [TestMethod]
        public void ObjectPositionTest()
        {
            // Starts from None, moves to ForwardLeft, then writes Left through the mutable
            // interface.
            RStateContext target = new RStateContext();

            target.PropertyChanged += (s, e) => Assert.AreEqual("ObjectPosition", e.PropertyName);

            ObjectPosition state;

            // Getter
            {
                state = ObjectPosition.None;
                target.ObjectPosition = state;

                ObjectPosition actual = target.ObjectPosition;
                Assert.AreEqual(state, actual);

                target.ObjectPosition = ObjectPosition.ForwardLeft;
                actual = target.ObjectPosition;
                Assert.AreNotEqual(state, actual);
            }

            // IRStateContextState.GetValue<T>
            {
                state = ((IRStateContextState)target).GetValue<ObjectPosition>();

                ObjectPosition actual = target.ObjectPosition;
                Assert.AreEqual(state, actual);
            }

            // IRStateMutableContextState.SetValue<T>
            {
                state = ObjectPosition.Left;

                ((IRStateMutableContextState)target).SetValue<ObjectPosition>(state);
                ObjectPosition actual = target.ObjectPosition;
                Assert.AreEqual(state, actual);
            }
        }

        /// <summary>
        /// Tests the PreviousChain and its associated methods.
        /// </summary>
        [TestMethod]
        public void PreviousChainTest()
        {
            // Moves PreviousChain from "C" to None, reads it through the interface, then writes
            // "A" through SetValue<T>.
            RStateContext target = new RStateContext();

            target.PropertyChanged += (s, e) => Assert.AreEqual("PreviousChain", e.PropertyName);

            PreviousChain state;

            // Getter
            {
                state = PreviousChain.Get("C");
                target.PreviousChain = state;

                PreviousChain actual = target.PreviousChain;
                Assert.AreEqual(state, actual);

                target.PreviousChain = PreviousChain.None;
                actual = target.PreviousChain;
                Assert.AreNotEqual(state, actual);
            }

            // IRStateContextState.GetValue<T>
            {
                state = ((IRStateContextState)target).GetValue<PreviousChain>();

                PreviousChain actual = target.PreviousChain;
                Assert.AreEqual(state, actual);
            }

            // IRStateMutableContextState.SetValue<T>
            {
                state = PreviousChain.Get("A");

                ((IRStateMutableContextState)target).SetValue<PreviousChain>(state);
                PreviousChain actual = target.PreviousChain;
                Assert.AreEqual(state, actual);
            }
        }
        #endregion

        /// <summary>
        /// A test for AsReadOnly.
        /// </summary>
        [TestMethod]
        public void AsReadOnlyTest()
        {
            RStateContext target = new RStateContext();
            IRStateContextState expected = target;
            IRStateContextState actual;
            actual = target.AsReadOnly();
            // Only value equality is required, so AsReadOnly may return either the context itself
            // or a separate view.
            Assert.AreEqual(expected, actual);

            // Applying AsReadOnly to a result that is already read-only must still give an equal
            // view.
            expected = target.AsReadOnly().AsReadOnly();
            Assert.AreEqual(expected, actual);

            // The read-only view of a clone must equal the view of the source, since both hold the
            // same default values.
            expected = target.Clone().AsReadOnly();
            Assert.AreEqual(expected, actual);

            expected = target.AsReadOnly();
            Assert.AreEqual(expected, actual);
        }
    }
}
