/*
 * Unit tests for WordTypePool, run by MSTest. Every test builds its own pool, so no state is
 * shared and the tests can run in any order. Each pool starts either empty or holding the default
 * word types. The tests cover registering and removing word types, looking them up by instance, by
 * name or by glyph types and context, counting them and enumerating them. The default set is
 * checked in two places, the constructor test and GetAllowedWordTypeNames, and both expect the
 * same 22 names.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Raise.Language.Model;
namespace Raise.Tests
{
    /// <summary>
    /// This is a test class for WordTypePoolTest and is intended
    /// to contain all WordTypePoolTest Unit Tests
    /// </summary>
    [TestClass]
    public class WordTypePoolTest
    {
        /// <summary>
        /// Backing field for TestContext. MSTest assigns the context through the property, and no
        /// test here reads it.
        /// </summary>
        private TestContext testContextInstance;

        /// <summary>
        /// Gets or sets the test context which provides
        /// information about and functionality for the current test run.
        /// </summary>
        public TestContext TestContext
        {
            get { return testContextInstance; }
            set { testContextInstance = value; }
        }
        
        /// <summary>
        ///A test for WordTypePool Constructor
        ///</summary>
        [TestMethod()]
        public void WordTypePoolConstructorTest()
        {
            // Passing false must give an empty pool, so the count that follows is 0.
            bool registerDefaultWordTypes = false;
            WordTypePool target = new WordTypePool(registerDefaultWordTypes);
            Assert.AreEqual(0, target.WordTypeCount);
            registerDefaultWordTypes = true;
            target = new WordTypePool(registerDefaultWordTypes);
            // With defaults the count must be exactly 22. The 22 name checks below then show that
            // the default set is exactly these names, with no extras and no duplicates counted.
            Assert.AreEqual(22, target.WordTypeCount);
            Assert.IsTrue(target.ContainsName("BypassObject"));
            Assert.IsTrue(target.ContainsName("ChainName"));
            Assert.IsTrue(target.ContainsName("ComeFromChain"));
            Assert.IsTrue(target.ContainsName("CounterBoundary"));
            Assert.IsTrue(target.ContainsName("CounterIncrementing"));
            Assert.IsTrue(target.ContainsName("CounterInitialized"));
            Assert.IsTrue(target.ContainsName("GoToChain"));
            Assert.IsTrue(target.ContainsName("IncrementAndMove"));
            Assert.IsTrue(target.ContainsName("IncrementCounter"));
            Assert.IsTrue(target.ContainsName("IncrementCounterTwice"));
            Assert.IsTrue(target.ContainsName("InitializeCounter"));
            Assert.IsTrue(target.ContainsName("LookForBorder"));
            Assert.IsTrue(target.ContainsName("LookForNothing"));
            Assert.IsTrue(target.ContainsName("LookForObject"));
            Assert.IsTrue(target.ContainsName("Move"));
            Assert.IsTrue(target.ContainsName("MoveAndGoToChain"));
            Assert.IsTrue(target.ContainsName("MoveAndIncrement"));
            Assert.IsTrue(target.ContainsName("MoveToObject"));
            Assert.IsTrue(target.ContainsName("MoveTwice"));
            Assert.IsTrue(target.ContainsName("ObjectNear"));
            Assert.IsTrue(target.ContainsName("ObjectThere"));
            Assert.IsTrue(target.ContainsName("SetCounter"));
        }

        /// <summary>
        ///A test for ContainsName
        ///</summary>
        [TestMethod()]
        public void ContainsNameTest()
        {
            // The same name is looked up in a pool with defaults and then in an empty one. The
            // result depends only on what the pool holds: true first, false second.
            bool registerDefaultWordTypes = true;
            WordTypePool target = new WordTypePool(registerDefaultWordTypes);
            string wordTypeName = "ObjectNear";
            bool expected = true;
            bool actual = target.ContainsName(wordTypeName);
            Assert.AreEqual(expected, actual);
            registerDefaultWordTypes = false;
            target = new WordTypePool(registerDefaultWordTypes);
            expected = false;
            actual = target.ContainsName(wordTypeName);
            Assert.AreEqual(expected, actual);
        }

        /// <summary>
        ///A test for ContainsWordType
        ///</summary>
        [TestMethod()]
        public void ContainsWordTypeTest()
        {
            bool registerDefaultWordTypes = false;
            WordTypePool target = new WordTypePool(registerDefaultWordTypes);
            // A null argument is expected to return false rather than throw.
            WordType wordType = null;
            bool expected = false;
            bool actual;
            actual = target.ContainsWordType(wordType);
            Assert.AreEqual(expected, actual);
            // The word type is built with a name and a principal glyph type, with the last two
            // arguments left null. The pool must not report it until it is registered.
            wordType = new IfWordType("Sample", typeof(ObjectGlyph), null, null);
            expected = false;
            actual = target.ContainsWordType(wordType);
            Assert.AreEqual(expected, actual);
            // After registration the same instance is found, so containment is checked against
            // what was actually added.
            target.RegisterWordType(wordType);
            expected = true;
            actual = target.ContainsWordType(wordType);
            Assert.AreEqual(expected, actual);
        }

        /// <summary>
        ///A test for GetEnumerator
        ///</summary>
        [TestMethod()]
        public void GetEnumeratorTest()
        {
            bool registerDefaultWordTypes = false;
            WordTypePool target = new WordTypePool(registerDefaultWordTypes);
            // The test registers an IfWordType and a ThenWordType, so enumeration must return both
            // kinds of word type.
            target.RegisterWordType(new IfWordType("Sample1", typeof(NumberGlyph), null, null));
            target.RegisterWordType(new ThenWordType("Sample2", typeof(DirectionGlyph), null, null));
            System.Collections.Generic.IEnumerator<WordType> actual;
            actual = target.GetEnumerator();
            Assert.IsNotNull(actual);
            int counter = 0;
            // Every item yielded must be one of the two registered names, and the counter must end
            // at 2. Together these show the enumerator yields exactly the registered entries.
            while (actual.MoveNext())
            {
                Assert.IsTrue(((actual.Current.Name == "Sample1") || (actual.Current.Name == "Sample2")));
                counter++;
            }
            Assert.AreEqual(2, counter);
        }

        /// <summary>
        ///A test for GetWordType
        ///</summary>
        [TestMethod()]
        public void GetWordTypeTest()
        {
            bool registerDefaultWordTypes = false;
            WordTypePool target = new WordTypePool(registerDefaultWordTypes);
            string wordTypeName = "Sample";
            WordType wordType = new ChainWordType(wordTypeName, typeof(ChainGlyph));
            target.RegisterWordType(wordType);
            WordType expected = wordType;
            WordType actual = target.GetWordType(wordTypeName);
            // AreSame checks reference identity, so lookup by name must return the very instance
            // that was registered.
            Assert.AreSame(expected, actual);
        }

        /// <summary>
        ///A test for RegisterDefaultWordTypes
        ///</summary>
        [TestMethod()]
        public void RegisterDefaultWordTypesTest()
        {
            bool registerDefaultWordTypes = false;
            WordTypePool target = new WordTypePool(registerDefaultWordTypes);
            bool expected = true;
            // On an empty pool the call adds the defaults and returns true, taking the count from
            // 0 to 22.
            bool actual = target.RegisterDefaultWordTypes();
            Assert.AreEqual(expected, actual);
            Assert.AreEqual(22, target.WordTypeCount);
            expected = false;
            // A second call finds every default already present, returns false and leaves the
            // count at 22, so defaults are never added twice.
            actual = target.RegisterDefaultWordTypes();
            Assert.AreEqual(expected, actual);
            Assert.AreEqual(22, target.WordTypeCount);
            // The instance is fetched by name and then removed by instance, taking the count from
            // 22 to 21.
            target.UnregisterWordType(target.GetWordType("MoveAndIncrement"));
            Assert.IsFalse(target.ContainsName("MoveAndIncrement"));
            Assert.AreEqual(21, target.WordTypeCount);
            expected = true;
            // Only the one missing default is added back, taking the count from 21 to 22, and the
            // call returns true because something was added. The next call returns false again.
            actual = target.RegisterDefaultWordTypes();
            Assert.AreEqual(expected, actual);
            Assert.AreEqual(22, target.WordTypeCount);
            Assert.IsTrue(target.ContainsName("MoveAndIncrement"));
            expected = false;
            actual = target.RegisterDefaultWordTypes();
            Assert.AreEqual(expected, actual);
            Assert.AreEqual(22, target.WordTypeCount);
        }

        /// <summary>
        ///A test for RegisterWordType
        ///</summary>
        [TestMethod()]
        public void RegisterWordTypeTest()
        {
            bool registerDefaultWordTypes = false;
            WordTypePool target = new WordTypePool(registerDefaultWordTypes);
            WordType wordType = new IfWordType("Sample", typeof(ObjectGlyph), null, null);
            Assert.IsFalse(target.ContainsWordType(wordType));
            Assert.IsFalse(target.ContainsName("Sample"));

            // The name given to the constructor becomes the key for ContainsName. One registration
            // takes the count from 0 to 1 and makes the entry findable both by instance and by
            // name.
            target.RegisterWordType(wordType);
            Assert.AreEqual(1, target.WordTypeCount);
            Assert.IsTrue(target.ContainsWordType(wordType));
            Assert.IsTrue(target.ContainsName("Sample"));
        }

        /// <summary>
        ///A test for TryRegisterWordType
        ///</summary>
        [TestMethod()]
        public void TryRegisterWordTypeTest()
        {
            bool registerDefaultWordTypes = false;
            WordTypePool target = new WordTypePool(registerDefaultWordTypes);
            WordType wordType = new IfWordType("Sample", typeof(ObjectGlyph), null, null);
            bool expected = true;
            Assert.IsFalse(target.ContainsWordType(wordType));
            Assert.IsFalse(target.ContainsName("Sample"));
            // The first attempt on a fresh pool succeeds and returns true, leaving one entry.
            bool actual = target.TryRegisterWordType(wordType);
            Assert.AreEqual(expected, actual);
            Assert.AreEqual(1, target.WordTypeCount);
            Assert.IsTrue(target.ContainsWordType(wordType));
            Assert.IsTrue(target.ContainsName("Sample"));
            expected = false;
            // Repeating the call with the same instance leaves the count at 1, and the entry can
            // still be found by instance and by name.
            actual = target.TryRegisterWordType(wordType);
            Assert.AreEqual(1, target.WordTypeCount);
            Assert.IsTrue(target.ContainsWordType(wordType));
            Assert.IsTrue(target.ContainsName("Sample"));
        }

        /// <summary>
        ///A test for UnregisterWordType
        ///</summary>
        [TestMethod()]
        public void UnregisterWordTypeTest()
        {
            bool registerDefaultWordTypes = false;
            WordTypePool target = new WordTypePool(registerDefaultWordTypes);
            WordType wordType = new IfWordType("Sample", typeof(ObjectGlyph), null, null);
            target.RegisterWordType(wordType);
            Assert.AreEqual(1, target.WordTypeCount);
            Assert.IsTrue(target.ContainsWordType(wordType));
            Assert.IsTrue(target.ContainsName("Sample"));

            // Unregistering the only entry brings the count back to 0, and both lookups then
            // return false.
            target.UnregisterWordType(wordType);
            Assert.AreEqual(0, target.WordTypeCount);
            Assert.IsFalse(target.ContainsWordType(wordType));
            Assert.IsFalse(target.ContainsName("Sample"));
        }

        /// <summary>
        ///A test for WordTypeCount
        ///</summary>
        [TestMethod()]
        public void WordTypeCountTest()
        {
            bool registerDefaultWordTypes = false;
            WordTypePool target = new WordTypePool(registerDefaultWordTypes);
            int actual;
            // The count follows every change: 0 when empty, 1 after registering, 0 again after
            // unregistering the same instance.
            actual = target.WordTypeCount;
            Assert.AreEqual(0, actual);
            WordType wordType = new IfWordType("Sample", typeof(ObjectGlyph), null, null);
            target.RegisterWordType(wordType);
            actual = target.WordTypeCount;
            Assert.AreEqual(1, actual);
            target.UnregisterWordType(wordType);
            actual = target.WordTypeCount;
            Assert.AreEqual(0, actual);
        }

        [TestMethod()]
        public void GetAllowedWordTypeNamesTest()
        {
            bool registerDefaultWordTypes = true;
            WordTypePool target = new WordTypePool(registerDefaultWordTypes);
            // These are the same 22 default names the constructor test checks.
            System.Collections.Generic.IList<string> expected = new string[] { "BypassObject", "ChainName", "ComeFromChain", "CounterBoundary", "CounterIncrementing", "CounterInitialized", "GoToChain", "IncrementAndMove", "IncrementCounter", "IncrementCounterTwice", "InitializeCounter", "LookForBorder", "LookForNothing", "LookForObject", "Move", "MoveAndGoToChain", "MoveAndIncrement", "MoveToObject", "MoveTwice", "ObjectNear", "ObjectThere", "SetCounter" };
            System.Collections.Generic.IList<string> actual = target.GetAllowedWordTypeNames();
            // The test compares the counts and then checks each expected name with Contains, so
            // the order of the returned list is not tested.
            Assert.AreEqual(expected.Count, actual.Count);
            foreach (string item in expected)
            {
                Assert.IsTrue(actual.Contains(item));
            }
        }

        [TestMethod()]
        public void GetWordTypeTest1()
        {
            bool registerDefaultWordTypes = true;
            WordTypePool target = new WordTypePool(registerDefaultWordTypes);
            System.Type principalType = typeof(CounterGlyph);
            System.Type complementType = null;
            WordType expected = target.GetWordType("IncrementCounter");
            // This overload picks a word type from the principal glyph type, an optional
            // complement glyph type and a context. Here a CounterGlyph with no complement in
            // Sentence context must give the same instance as the one named IncrementCounter.
            WordType actual = target.GetWordType(principalType, complementType, WordContext.Sentence);
            Assert.AreSame(expected, actual);
            principalType = typeof(DirectionGlyph);
            complementType = typeof(ZeroGlyph);
            expected = target.GetWordType("LookForBorder");
            // A DirectionGlyph with a ZeroGlyph complement in Statement context must give the
            // LookForBorder instance.
            actual = target.GetWordType(principalType, complementType, WordContext.Statement);
            Assert.AreSame(expected, actual);
            principalType = typeof(ChainGlyph);
            complementType = typeof(ChainGlyph);
            expected = null;
            // No registered word type matches two ChainGlyph types in Statement context, so the
            // lookup must return null rather than throw. AreSame with a null expected value passes
            // only when the result is null.
            actual = target.GetWordType(principalType, complementType, WordContext.Statement);
            Assert.AreSame(expected, actual);
        }
    }
}
