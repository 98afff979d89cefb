/*
 * MSTest unit tests for GlyphPool, a registry of glyph containers that can be looked up by glyph
 * Type, by type name, or through generic methods, and that hands out glyphs for a type and value.
 * Every test builds its own pool, either empty or preloaded with the six default containers, so no
 * state carries from one test to the next. The tests cover registering and unregistering
 * containers, the Contains checks, the two indexers, enumeration, plain and singleton glyph
 * lookup, and the type count. Three private nested classes give the pool a container that is not
 * among the defaults, so registration can be tested apart from them.
 */
using System;
using System.Collections.Generic;
using Raise.Language.Model;
using Raise.Language.Rules;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System.Diagnostics.Contracts;

namespace Raise.Tests
{
    /// <summary>
    ///This is a test class for GlyphPoolTest and is intended
    ///to contain all GlyphPoolTest Unit Tests
    ///</summary>
    [TestClass]
    public class GlyphPoolTest
    {

        /// <summary>
        ///Gets or sets the test context which provides
        ///information about and functionality for the current test run.
        ///</summary>
        public TestContext TestContext
        {
            get
            {
                return testContextInstance;
            }
            set
            {
                testContextInstance = value;
            }
        }
        /// <summary>
        /// Backing field for TestContext; MSTest assigns it through the property setter before a
        /// test runs.
        /// </summary>
        private TestContext testContextInstance;

        /// <summary>
        ///GlyphPool Constructor test
        ///</summary>
        [TestMethod]
        public void GlyphPoolConstructorTest()
        {
            // With false the pool starts empty, so its count is zero; GlyphTypeCountTest pins the
            // count after default registration to exactly 6.
            bool registerDefaultContainers = false;
            GlyphPool target = new GlyphPool(registerDefaultContainers);
            Assert.AreEqual(0, target.GlyphTypeCount);

            registerDefaultContainers = true;
            target = new GlyphPool(registerDefaultContainers);
            Assert.IsTrue(target.GlyphTypeCount > 0);
        }

        /// <summary>
        ///ContainsContainer test
        ///</summary>
        [TestMethod]
        public void ContainsContainerTest()
        {
            bool registerDefaultContainers = true;
            GlyphPool target = new GlyphPool(registerDefaultContainers);
            // The Type indexer returns the container registered for DirectionGlyph; the same
            // instance is then checked and removed, so the test is about that reference, not about
            // an equal copy.
            IGlyphContainer container = target[typeof(DirectionGlyph)];
            bool expected = true;
            bool actual = target.ContainsContainer(container);
            Assert.AreEqual(expected, actual);

            // After UnregisterContainer, the test expects ContainsContainer to report false for
            // the same instance it reported true for a moment before.
            target.UnregisterContainer(container);

            expected = false;
            actual = target.ContainsContainer(container);
            Assert.AreEqual(expected, actual);
        }

        /// <summary>
        ///ContainsType test
        ///</summary>
        [TestMethod]
        public void ContainsTypeTest()
        {
            bool registerDefaultContainers = true;
            GlyphPool target = new GlyphPool(registerDefaultContainers);
            Type type = typeof(ObjectGlyph);
            bool expected = true;
            bool actual = target.ContainsType(type);
            Assert.AreEqual(expected, actual);

            // The container is removed through the Type indexer, and ContainsType then turns
            // false. This shows that the type check depends on a registered container, not on the
            // CLR type merely existing.
            target.UnregisterContainer(target[typeof(ObjectGlyph)]);

            expected = false;
            actual = target.ContainsType(type);
            Assert.AreEqual(expected, actual);
        }

        /// <summary>
        ///ContainsTypeName test
        ///</summary>
        [TestMethod]
        public void ContainsTypeNameTest()
        {
            bool registerDefaultContainers = true;
            GlyphPool target = new GlyphPool(registerDefaultContainers);
            // "Counter" is the type name of the default CounterGlyph container. Removing that
            // container by Type at 104 must also clear the name lookup, so name and type lookups
            // stay in step.
            string glyphTypeName = "Counter";
            bool expected = true;
            bool actual = target.ContainsTypeName(glyphTypeName);
            Assert.AreEqual(expected, actual);

            target.UnregisterContainer(target[typeof(CounterGlyph)]);

            expected = false;
            actual = target.ContainsTypeName(glyphTypeName);
            Assert.AreEqual(expected, actual);
        }

        /// <summary>
        ///GetContainer`1 test
        ///</summary>
        [TestMethod]
        public void GetContainerTest()
        {
            bool registerDefaultContainers = true;
            GlyphPool target = new GlyphPool(registerDefaultContainers);
            // The string indexer returns the non-generic IGlyphContainer, and the cast shows that
            // the default "Chain" container also implements IGlyphContainer<ChainGlyph>. AreSame
            // at 121 demands that both lookups return one instance, not two equal ones.
            IGlyphContainer<ChainGlyph> expected = (IGlyphContainer<ChainGlyph>)target["Chain"];
            IGlyphContainer<ChainGlyph> actual = target.GetContainer<ChainGlyph>();
            Assert.AreSame(expected, actual);
        }

        /// <summary>
        ///GetEnumerator test
        ///</summary>
        [TestMethod]
        public void GetEnumeratorTest()
        {
            bool registerDefaultContainers = true;
            GlyphPool target = new GlyphPool(registerDefaultContainers);
            // The using block disposes the enumerator. Each container it yields must be non-null
            // and must be reported as registered by the same pool; an empty pool would pass
            // trivially, which is why defaults are loaded.
            using (System.Collections.Generic.IEnumerator<IGlyphContainer> enumerator = target.GetEnumerator()) {
                IGlyphContainer entry;

                while (enumerator.MoveNext()) {
                    entry = enumerator.Current;
                    Assert.IsNotNull(entry);
                    Assert.IsTrue(target.ContainsContainer(entry));
                }
            }
        }

        /// <summary>
        ///GetGlyph test
        ///</summary>
        [TestMethod]
        public void GetGlyphTest()
        {
            bool registerDefaultContainers = true;
            GlyphPool target = new GlyphPool(registerDefaultContainers);
            string glyphValue = ((DirectionType)2).ToString();
            DirectionGlyph expected = target.GetGlyph<DirectionGlyph>(glyphValue);
            DirectionGlyph actual = expected;

            Assert.IsNotNull(actual);
            Assert.AreEqual("Direction", actual.TypeName);
            Assert.AreEqual((DirectionType)2, actual.Value);

            // Chain glyphs take a plain letter as their value, and the value comes back unchanged
            // as text.
            glyphValue = "B";
            ChainGlyph actual2 = target.GetGlyph<ChainGlyph>(glyphValue);

            Assert.IsNotNull(actual2);
            Assert.AreEqual("Chain", actual2.TypeName);
            Assert.AreEqual(glyphValue, actual2.Value);

            // For Counter, and for Object and Zero below, the value passed is the type name
            // itself; these are the three types the singleton tests later fetch without any value.
            glyphValue = "Counter";
            CounterGlyph actual3 = target.GetGlyph<CounterGlyph>(glyphValue);

            Assert.IsNotNull(actual3);
            Assert.AreEqual("Counter", actual3.TypeName);
            Assert.AreEqual(glyphValue, actual3.Value);

            glyphValue = 9.ToString();
            NumberGlyph actual4 = target.GetGlyph<NumberGlyph>(glyphValue);

            Assert.IsNotNull(actual4);
            Assert.AreEqual("Value", actual4.TypeName);
            Assert.AreEqual(9, actual4.Value);

            glyphValue = "Object";
            ObjectGlyph actual5 = target.GetGlyph<ObjectGlyph>(glyphValue);

            Assert.IsNotNull(actual5);
            Assert.AreEqual("Object", actual5.TypeName);
            Assert.AreEqual(glyphValue, actual5.Value);

            glyphValue = "Zero";
            ZeroGlyph actual6 = target.GetGlyph<ZeroGlyph>(glyphValue);

            Assert.IsNotNull(actual6);
            Assert.AreEqual("Zero", actual6.TypeName);
            Assert.AreEqual(glyphValue, actual6.Value);
        }

        /// <summary>
        ///GetGlyph test
        ///</summary>
        [TestMethod]
        public void GetGlyphTest1()
        {
            bool registerDefaultContainers = true;
            GlyphPool target = new GlyphPool(registerDefaultContainers);
            Type containedType = typeof(DirectionGlyph);
            string glyphValue = ((DirectionType)3).ToString();
            // The non-generic GetGlyph(Type, string) returns the base Glyph, so typed checks need
            // a cast, as at 211.
            Glyph expected = target.GetGlyph(containedType, glyphValue);
            Glyph actual = expected;

            Assert.AreEqual("Direction", actual.TypeName);
            Assert.AreEqual(((DirectionType)3).ToString(), actual.Value);
            Assert.IsInstanceOfType(actual, typeof(DirectionGlyph));
            Assert.AreEqual((DirectionType)3, ((DirectionGlyph)actual).Value);

            containedType = typeof(ChainGlyph);
            glyphValue = "C";
            actual = target.GetGlyph(containedType, glyphValue);

            Assert.AreEqual("Chain", actual.TypeName);
            Assert.AreEqual(glyphValue, actual.Value);
            Assert.IsInstanceOfType(actual, typeof(ChainGlyph));

            containedType = typeof(CounterGlyph);
            glyphValue = "Counter";
            actual = target.GetGlyph(containedType, glyphValue);

            Assert.AreEqual("Counter", actual.TypeName);
            Assert.AreEqual("Counter", actual.Value);
            Assert.IsInstanceOfType(actual, typeof(CounterGlyph));

            containedType = typeof(NumberGlyph);
            glyphValue = 1.ToString();
            actual = target.GetGlyph(containedType, glyphValue);

            Assert.AreEqual("Value", actual.TypeName);
            Assert.AreEqual(1.ToString(), actual.Value);
            Assert.IsInstanceOfType(actual, typeof(NumberGlyph));
            Assert.AreEqual(1, ((NumberGlyph)actual).Value);

            containedType = typeof(ObjectGlyph);
            glyphValue = "Object";
            actual = target.GetGlyph(containedType, glyphValue);

            Assert.AreEqual("Object", actual.TypeName);
            Assert.AreEqual("Object", actual.Value);
            Assert.IsInstanceOfType(actual, typeof(ObjectGlyph));

            containedType = typeof(ZeroGlyph);
            glyphValue = "Zero";
            actual = target.GetGlyph(containedType, glyphValue);

            Assert.AreEqual("Zero", actual.TypeName);
            Assert.AreEqual("Zero", actual.Value);
            Assert.IsInstanceOfType(actual, typeof(ZeroGlyph));
        }

        /// <summary>
        ///GetGlyph test
        ///</summary>
        [TestMethod]
        public void GetGlyphTest2()
        {
            bool registerDefaultContainers = false;
            GlyphPool target = new GlyphPool(registerDefaultContainers);
            // The pool starts empty here, so the test expects RegisterDefaultContainers to return
            // true; RegisterDefaultContainersTest checks that a repeat call returns false.
            bool expected = target.RegisterDefaultContainers();
            Assert.IsTrue(expected);
            string glyphTypeName = "Direction";
            string glyphValue = ((DirectionType)0).ToString();
            // This lookup uses the type name rather than the Type. The names used below, including
            // "Value" for NumberGlyph, must match each default container's GlyphTypeName.
            Glyph actual = target.GetGlyph(glyphTypeName, glyphValue);

            Assert.AreEqual("Direction", actual.TypeName);
            Assert.AreEqual(((DirectionType)0).ToString(), actual.Value);
            Assert.IsInstanceOfType(actual, typeof(DirectionGlyph));
            Assert.AreEqual((DirectionType)0, ((DirectionGlyph)actual).Value);

            glyphTypeName = "Chain";
            glyphValue = "A";
            actual = target.GetGlyph(glyphTypeName, glyphValue);

            Assert.AreEqual("Chain", actual.TypeName);
            Assert.AreEqual("A", actual.Value);
            Assert.IsInstanceOfType(actual, typeof(ChainGlyph));

            glyphTypeName = "Counter";
            glyphValue = "Counter";
            actual = target.GetGlyph(glyphTypeName, glyphValue);

            Assert.AreEqual("Counter", actual.TypeName);
            Assert.AreEqual("Counter", actual.Value);
            Assert.IsInstanceOfType(actual, typeof(CounterGlyph));

            // "Value" is the name key for NumberGlyph; asking for "Number" would target a name the
            // defaults do not register.
            glyphTypeName = "Value";
            glyphValue = 2.ToString();
            actual = target.GetGlyph(glyphTypeName, glyphValue);

            Assert.AreEqual("Value", actual.TypeName);
            Assert.AreEqual(glyphValue, actual.Value);
            Assert.IsInstanceOfType(actual, typeof(NumberGlyph));
            Assert.AreEqual(2, ((NumberGlyph)actual).Value);

            glyphTypeName = "Object";
            glyphValue = "Object";
            actual = target.GetGlyph(glyphTypeName, glyphValue);

            Assert.AreEqual("Object", actual.TypeName);
            Assert.AreEqual("Object", actual.Value);
            Assert.IsInstanceOfType(actual, typeof(ObjectGlyph));

            glyphTypeName = "Zero";
            glyphValue = "Zero";
            actual = target.GetGlyph(glyphTypeName, glyphValue);

            Assert.AreEqual("Zero", actual.TypeName);
            Assert.AreEqual("Zero", actual.Value);
            Assert.IsInstanceOfType(actual, typeof(ZeroGlyph));
        }

        /// <summary>
        ///GetSingletonGlyph test
        ///</summary>
        [TestMethod]
        public void GetSingletonGlyphTest()
        {
            bool registerDefaultContainers = true;
            GlyphPool target = new GlyphPool(registerDefaultContainers);
            Type containedType = typeof(CounterGlyph);
            // A singleton type's glyph is first fetched the ordinary way, with its type name as
            // its value. GetSingletonGlyph(Type) then takes no value at all.
            Glyph expected = target.GetGlyph(containedType, "Counter");
            Assert.IsInstanceOfType(expected, typeof(CounterGlyph));
            Glyph actual = target.GetSingletonGlyph(containedType);
            Assert.AreEqual(expected.TypeName, actual.TypeName);
            Assert.AreEqual(expected.Value, actual.Value);
            // AreEqual uses Equals, so this passes for equal glyphs even if they are distinct
            // objects. Use AreSame if the pool must hand out one shared instance.
            Assert.AreEqual(expected, actual);
            Assert.IsInstanceOfType(actual, typeof(CounterGlyph));

            containedType = typeof(ObjectGlyph);
            expected = target.GetGlyph(containedType, "Object");
            Assert.IsInstanceOfType(expected, typeof(ObjectGlyph));
            actual = target.GetSingletonGlyph(containedType);
            Assert.AreEqual(expected.TypeName, actual.TypeName);
            Assert.AreEqual(expected.Value, actual.Value);
            Assert.AreEqual(expected, actual);
            Assert.IsInstanceOfType(actual, typeof(ObjectGlyph));

            containedType = typeof(ZeroGlyph);
            expected = target.GetGlyph(containedType, "Zero");
            Assert.IsInstanceOfType(expected, typeof(ZeroGlyph));
            actual = target.GetSingletonGlyph(containedType);
            Assert.AreEqual(expected.TypeName, actual.TypeName);
            Assert.AreEqual(expected.Value, actual.Value);
            Assert.AreEqual(expected, actual);
            Assert.IsInstanceOfType(actual, typeof(ZeroGlyph));
        }

        /// <summary>
        ///GetSingletonGlyph test
        ///</summary>
        [TestMethod]
        public void GetSingletonGlyphTest1()
        {
            bool registerDefaultContainers = true;
            GlyphPool target = new GlyphPool(registerDefaultContainers);
            CounterGlyph expected = target.GetGlyph<CounterGlyph>("Counter");
            // This is the generic form of the singleton lookup; it returns the typed glyph
            // directly, so no cast or instance check is needed.
            CounterGlyph actual = target.GetSingletonGlyph<CounterGlyph>();
            Assert.AreEqual(expected.TypeName, actual.TypeName);
            Assert.AreEqual(expected.Value, actual.Value);
            Assert.AreEqual(expected, actual);
            ObjectGlyph expected2 = target.GetGlyph<ObjectGlyph>("Object");
            ObjectGlyph actual2 = target.GetSingletonGlyph<ObjectGlyph>();
            Assert.AreEqual(expected2.TypeName, actual2.TypeName);
            Assert.AreEqual(expected2.Value, actual2.Value);
            Assert.AreEqual(expected2, actual2);
            ZeroGlyph expected3 = target.GetGlyph<ZeroGlyph>("Zero");
            ZeroGlyph actual3 = target.GetSingletonGlyph<ZeroGlyph>();
            Assert.AreEqual(expected3.TypeName, actual3.TypeName);
            Assert.AreEqual(expected3.Value, actual3.Value);
            Assert.AreEqual(expected3, actual3);
        }

        /// <summary>
        ///GetSingletonGlyph test
        ///</summary>
        [TestMethod]
        public void GetSingletonGlyphTest2()
        {
            bool registerDefaultContainers = true;
            GlyphPool target = new GlyphPool(registerDefaultContainers);
            string glyphTypeName = "Counter";
            Glyph expected = target.GetGlyph<CounterGlyph>("Counter");
            Assert.IsInstanceOfType(expected, typeof(CounterGlyph));
            // The singleton lookup by name returns the base Glyph. The IsInstanceOfType check
            // confirms that the name "Counter" resolves to the CounterGlyph container.
            Glyph actual = target.GetSingletonGlyph(glyphTypeName);
            Assert.IsInstanceOfType(actual, typeof(CounterGlyph));
            Assert.AreEqual(expected, actual);

            glyphTypeName = "Object";
            expected = target.GetGlyph<ObjectGlyph>("Object");
            Assert.IsInstanceOfType(expected, typeof(ObjectGlyph));
            actual = target.GetSingletonGlyph(glyphTypeName);
            Assert.IsInstanceOfType(actual, typeof(ObjectGlyph));
            Assert.AreEqual(expected, actual);

            glyphTypeName = "Zero";
            expected = target.GetGlyph<ZeroGlyph>("Zero");
            Assert.IsInstanceOfType(expected, typeof(ZeroGlyph));
            actual = target.GetSingletonGlyph(glyphTypeName);
            Assert.IsInstanceOfType(actual, typeof(ZeroGlyph));
            Assert.AreEqual(expected, actual);
        }

        /// <summary>
        ///RegisterContainer test
        ///</summary>
        [TestMethod]
        public void RegisterContainerTest()
        {
            bool registerDefaultContainers = false;
            GlyphPool target = new GlyphPool(registerDefaultContainers);
            // A fresh TestGlyphContainer is registered into an empty pool. Both lookups below must
            // then reach its glyphs: first through the glyph Type, then through TestGlyph.Name.
            IGlyphContainer container = new TestGlyphContainer();
            target.RegisterContainer(container);
            Assert.IsTrue(target.ContainsContainer(container));

            TestGlyph actual = target.GetGlyph<TestGlyph>("T1");
            Assert.IsNotNull(actual);
            Assert.AreEqual(TestGlyph.Name, actual.TypeName);
            Assert.AreEqual("T1", actual.Value);

            // The lookup by name returns Glyph, so the cast to TestGlyph is needed. It would throw
            // if the name resolved to a container for another glyph type.
            actual = (TestGlyph)target.GetGlyph(TestGlyph.Name, "T2");
            Assert.IsNotNull(actual);
            Assert.AreEqual(TestGlyph.Name, actual.TypeName);
            Assert.AreEqual("T2", actual.Value);
        }

        /// <summary>
        ///RegisterContainer test
        ///</summary>
        [TestMethod]
        public void RegisterDefaultContainersTest()
        {
            bool registerDefaultContainers = false;
            GlyphPool target = new GlyphPool(registerDefaultContainers);
            // Before default registration, none of the six default names may be present in a pool
            // built with false.
            Assert.IsFalse(target.ContainsTypeName("Direction"));
            Assert.IsFalse(target.ContainsTypeName("Chain"));
            Assert.IsFalse(target.ContainsTypeName("Counter"));
            Assert.IsFalse(target.ContainsTypeName("Value"));
            Assert.IsFalse(target.ContainsTypeName("Object"));
            Assert.IsFalse(target.ContainsTypeName("Zero"));
            bool expected = true;
            // The first call is expected to return true and add all six names.
            bool actual = target.RegisterDefaultContainers();
            Assert.AreEqual(expected, actual);
            Assert.IsTrue(target.ContainsTypeName("Direction"));
            Assert.IsTrue(target.ContainsTypeName("Chain"));
            Assert.IsTrue(target.ContainsTypeName("Counter"));
            Assert.IsTrue(target.ContainsTypeName("Value"));
            Assert.IsTrue(target.ContainsTypeName("Object"));
            Assert.IsTrue(target.ContainsTypeName("Zero"));

            expected = false;
            // A second call is expected to return false, and every name must still be present, so
            // a repeat call neither fails nor removes anything.
            actual = target.RegisterDefaultContainers();
            Assert.AreEqual(expected, actual);
            Assert.IsTrue(target.ContainsTypeName("Direction"));
            Assert.IsTrue(target.ContainsTypeName("Chain"));
            Assert.IsTrue(target.ContainsTypeName("Counter"));
            Assert.IsTrue(target.ContainsTypeName("Value"));
            Assert.IsTrue(target.ContainsTypeName("Object"));
            Assert.IsTrue(target.ContainsTypeName("Zero"));
        }

        /// <summary>
        ///TryRegisterContainer test
        ///</summary>
        [TestMethod]
        public void TryRegisterContainerTest()
        {
            bool registerDefaultContainers = false;
            GlyphPool target = new GlyphPool(registerDefaultContainers);
            bool expected = true;
            // The parameterless TryRegisterContainer gets no instance from the caller; the pool
            // obtains the TestGlyphContainer itself, and the glyph lookup proves that the
            // container holds T1.
            bool actual = target.TryRegisterContainer<TestGlyphContainer>();
            Assert.AreEqual(expected, actual);
            Assert.IsTrue(target.ContainsType(typeof(TestGlyph)));
            TestGlyph testGlyph = target.GetGlyph<TestGlyph>("T1");
            Assert.IsNotNull(testGlyph);

            expected = false;
            // Registering the same container type again is refused with false. The earlier
            // registration stays usable, as the repeated ContainsType and GetGlyph checks show.
            actual = target.TryRegisterContainer<TestGlyphContainer>();
            Assert.AreEqual(expected, actual);
            Assert.IsTrue(target.ContainsType(typeof(TestGlyph)));
            testGlyph = target.GetGlyph<TestGlyph>("T1");
            Assert.IsNotNull(testGlyph);

        }

        /// <summary>
        ///TryRegisterContainer test
        ///</summary>
        [TestMethod]
        public void TryRegisterContainerTest1()
        {
            bool registerDefaultContainers = true;
            GlyphPool target = new GlyphPool(registerDefaultContainers);
            // This overload takes a factory for the container instead of building it itself; this
            // time the pool is preloaded with the defaults.
            Func<TestGlyphContainer> initializer = () => new TestGlyphContainer();
            bool expected = true;
            bool actual = target.TryRegisterContainer<TestGlyphContainer>(initializer);
            Assert.AreEqual(expected, actual);
            Assert.IsTrue(target.ContainsType(typeof(TestGlyph)));
            TestGlyph testGlyph = target.GetGlyph<TestGlyph>("T2");
            Assert.IsNotNull(testGlyph);

            expected = false;
            // The second attempt with the same factory must return false and leave the first
            // registration in place.
            actual = target.TryRegisterContainer<TestGlyphContainer>(initializer);
            Assert.AreEqual(expected, actual);
            Assert.IsTrue(target.ContainsType(typeof(TestGlyph)));
            testGlyph = target.GetGlyph<TestGlyph>("T2");
            Assert.IsNotNull(testGlyph);

        }

        /// <summary>
        ///TryRegisterContainer test: a second container for a registered glyph type under a new name
        ///</summary>
        [TestMethod]
        public void TryRegisterContainerSameGlyphTypeTest()
        {
            GlyphPool target = new GlyphPool(false);
            // The first registration of TestGlyphContainer succeeds into an empty pool, which
            // makes GlyphTypeCount 1.
            Assert.IsTrue(target.TryRegisterContainer<TestGlyphContainer>());

            // The glyph type is taken, so the container is refused although its name is new.
            Assert.IsFalse(target.TryRegisterContainer<RenamedTestGlyphContainer>());
            // The factory overload applies the same rule as the parameterless one: a clash on
            // glyph type alone is enough for refusal.
            Assert.IsFalse(target.TryRegisterContainer<RenamedTestGlyphContainer>(() => new RenamedTestGlyphContainer()));
            // The new name "RenamedTest" must not have been registered, and the count staying at 1
            // shows that nothing was added.
            Assert.IsFalse(target.ContainsTypeName(RenamedTestGlyphContainer.Name));
            Assert.AreEqual(1, target.GlyphTypeCount);
        }

        /// <summary>
        ///UnregisterContainer test
        ///</summary>
        [TestMethod]
        public void UnregisterContainerTest()
        {
            bool registerDefaultContainers = true;
            GlyphPool target = new GlyphPool(registerDefaultContainers);
            // A TestGlyphContainer is added next to the defaults; its glyph type does not clash
            // with any default.
            IGlyphContainer container = new TestGlyphContainer();
            target.RegisterContainer(container);
            Assert.IsTrue(target.ContainsType(typeof(TestGlyph)));
            TestGlyph actual = target.GetGlyph<TestGlyph>("T1");
            Assert.IsNotNull(actual);
            // The test removes the container and then registers the same instance again. It
            // expects the type to vanish and come back, and the container's glyphs to be served
            // again after the second registration.
            target.UnregisterContainer(container);
            Assert.IsFalse(target.ContainsType(typeof(TestGlyph)));
            target.RegisterContainer(container);
            Assert.IsTrue(target.ContainsType(typeof(TestGlyph)));
            actual = target.GetGlyph<TestGlyph>("T1");
            Assert.IsNotNull(actual);
        }

        /// <summary>
        ///GlyphTypeCount test
        ///</summary>
        [TestMethod]
        public void GlyphTypeCountTest()
        {
            bool registerDefaultContainers = false;
            GlyphPool target = new GlyphPool(registerDefaultContainers);
            // An empty pool counts 0, and after RegisterDefaultContainers the count is 6:
            // Direction, Chain, Counter, Value, Object and Zero.
            int actual = target.GlyphTypeCount;
            Assert.AreEqual(0, actual);
            target.RegisterDefaultContainers();
            actual = target.GlyphTypeCount;
            Assert.AreEqual(6, actual);
        }

        /// <summary>
        ///Item test
        ///</summary>
        [TestMethod]
        public void ItemTest()
        {
            bool registerDefaultContainers = true;
            GlyphPool target = new GlyphPool(registerDefaultContainers);
            // The indexer by name is checked on a pool holding the defaults plus the test
            // container, so the name "Test" must not collide with any default name.
            bool success = target.TryRegisterContainer<TestGlyphContainer>();
            Assert.IsTrue(success);
            string typeName = TestGlyph.Name;
            IGlyphContainer actual = target[typeName];
            Assert.IsNotNull(actual);
            Assert.AreEqual(typeof(TestGlyph), actual.GlyphType);
            Assert.AreEqual(TestGlyph.Name, actual.GlyphTypeName);
            // The test container is not a singleton and allows only T1 and T2, so T3 must be
            // rejected by ValueIsAllowed.
            Assert.IsFalse(actual.GlyphIsSingleton);
            Assert.IsTrue(actual.ValueIsAllowed("T1"));
            Assert.IsTrue(actual.ValueIsAllowed("T2"));
            Assert.IsFalse(actual.ValueIsAllowed("T3"));
        }

        /// <summary>
        ///Item test
        ///</summary>
        [TestMethod]
        public void ItemTest1()
        {
            bool registerDefaultContainers = false;
            GlyphPool target = new GlyphPool(registerDefaultContainers);
            bool success = target.TryRegisterContainer<TestGlyphContainer>();
            Assert.IsTrue(success);
            Type glyphType = typeof(TestGlyph);
            // The same properties are checked here through the Type indexer, on a pool that holds
            // only the test container.
            IGlyphContainer actual = target[glyphType];
            Assert.IsNotNull(actual);
            Assert.AreEqual(typeof(TestGlyph), actual.GlyphType);
            Assert.AreEqual(TestGlyph.Name, actual.GlyphTypeName);
            Assert.IsFalse(actual.GlyphIsSingleton);
            Assert.IsTrue(actual.ValueIsAllowed("T1"));
            Assert.IsTrue(actual.ValueIsAllowed("T2"));
            Assert.IsFalse(actual.ValueIsAllowed("T3"));
        }

        /// <summary>
        ///GetAllowedGlyphTypeNames test
        ///</summary>
        [TestMethod]
        public void GetAllowedGlyphTypeNamesTest()
        {
            bool registerDefaultContainers = true;
            GlyphPool target = new GlyphPool(registerDefaultContainers);
            // The expected names are listed in no particular order. The test compares the count
            // and checks membership only, so the order of GetAllowedGlyphTypeNames is not pinned,
            // but any seventh name would fail the count check.
            IList<string> expected = new string[] { "Direction", "Value", 
                "Chain", "Object", "Zero", "Counter" };
            IList<string> actual;
            actual = target.GetAllowedGlyphTypeNames();
            Assert.AreEqual(expected.Count, actual.Count);
            foreach (string expectedName in expected) {
                Assert.IsTrue(actual.Contains(expectedName));
            }
        }

        /// <summary>
        /// Minimal glyph type that exists only so the pool can be exercised with a container it
        /// does not register by default. The tests expect it to be non-singleton and to accept only
        /// "T1" and "T2", which TestGlyphContainer's constructor adds.
        /// </summary>
        private class TestGlyph : Glyph
        {
            /// <summary>
            /// The same constant is the glyph's type name, through the base constructor, and the
            /// container's GlyphTypeName. Tests compare both against it, so the two must not drift
            /// apart.
            /// </summary>
            public const string Name = "Test";

            /// <summary>
            /// The type name and value are passed to the Glyph base constructor; the tests read
            /// them back as TypeName and Value.
            /// </summary>
            public TestGlyph(string value)
                : base(Name, value)
            {
            }
        }

        /// <summary>
        /// Container for TestGlyph: a non-singleton holding "T1" and "T2". GlyphType and
        /// ValueIsAllowed are inherited from GlyphContainer&lt;TestGlyph&gt;.
        /// </summary>
        private class TestGlyphContainer : GlyphContainer<TestGlyph>
        {
            /// <summary>
            /// The false argument matches ItemTest's expectation that GlyphIsSingleton is false for
            /// this container.
            /// </summary>
            public TestGlyphContainer()
                : base(false)
            {
                // These two glyphs are the container's whole value set; ItemTest expects
                // ValueIsAllowed to accept exactly T1 and T2, and to reject T3.
                AddGlyph(new TestGlyph("T1"));
                AddGlyph(new TestGlyph("T2"));
            }

            public override string GlyphTypeName
            {
                get
                {
                    // Contract.Ensures is conditional on the CONTRACTS_FULL symbol, so this
                    // postcondition on the returned name is checked only in builds that define it
                    // and run the contracts rewriter.
                    Contract.Ensures(GlyphRules.TypeNameIsValid(Contract.Result<string>()));

                    string result = TestGlyph.Name;
                    return result;
                }
            }
        }

        /// <summary>
        /// Serves TestGlyph like TestGlyphContainer, under another type name.
        /// </summary>
        private class RenamedTestGlyphContainer : TestGlyphContainer
        {
            /// <summary>
            /// This name differs from TestGlyph.Name, so the only thing this container shares with
            /// TestGlyphContainer is the glyph type. That lets
            /// TryRegisterContainerSameGlyphTypeTest show that a glyph-type clash alone causes
            /// refusal.
            /// </summary>
            public const string Name = "RenamedTest";

            /// <summary>
            /// This overrides TestGlyphContainer's property. The inherited constructor still adds
            /// T1 and T2 as TestGlyph instances, so only the advertised type name changes.
            /// </summary>
            public override string GlyphTypeName
            {
                get { return Name; }
            }
        }
    }
}
