/*
 * Builds a RuleSetCollection step by step and, after each change, checks that it survives a full
 * round trip through its data form. The changes are adding a set, adding rules, creating a second
 * set, sharing rules between the sets, clearing them and removing a set. Each round trip runs
 * GetData, both SerializationHelper round trips and CreateFromData with a word fabric, then
 * GetData again, comparing names, rule counts and each word's type and glyph values at every
 * stage.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Raise.Language.Model;
using Raise.Language.Model.Rules;

namespace Raise.Tests
{
    [TestClass()]
    public class RuleSetTest
    {
        #region Public Properties

        /// <summary>
        /// Standard MSTest context property, assigned by the test runner through this setter.
        /// </summary>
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

        #endregion Public Properties



        #region Public Methods

        [TestMethod()]
        public void CreateFromDataTest()
        {
            IWordFabric wordFabric = new WordFabric();

            RuleSetCollection ruleSetCollection = new RuleSetCollection();

            // Runs the round trip on the still-empty collection, so data with zero rule sets is
            // checked before anything is added.
            testRuleSetCollection(ruleSetCollection, wordFabric);

            RuleSet ruleSet = new RuleSet("RuleSet1")
            {
                Rules = new RuleCollection
                {
                    new Rule(wordFabric.CreateWord<IfWord>("ComeFromChain", "B", null),
                        wordFabric.CreateWord<ThenWord>("MoveTwice", "Forward", "Left"), wordFabric.CreateChainWord("A"))
                }
            };
            ruleSetCollection.Add(ruleSet);

            Assert.AreEqual(1, ruleSetCollection.Count);
            Assert.IsTrue(ruleSetCollection.Contains(ruleSet));

            testRuleSetCollection(ruleSetCollection, wordFabric);

            // The null arguments produce words with missing optional parts, which
            // assertWordsAreEqual accepts only when the data side is null too.
            ruleSet.Rules.Add(new Rule(wordFabric.CreateWord<IfWord>("ObjectNear", null, null),
                wordFabric.CreateWord<ThenWord>("IncrementCounter", null, null), wordFabric.CreateChainWord("B")));

            testRuleSetCollection(ruleSetCollection, wordFabric);

            ruleSet.Rules.Add(new Rule(wordFabric.CreateWord<IfWord>("ObjectThere", null, "Backward"),
                wordFabric.CreateWord<ThenWord>("BypassObject", null, "Right"), wordFabric.CreateChainWord("B")));

            testRuleSetCollection(ruleSetCollection, wordFabric);

            // Creates the second set through the collection itself; the assertion below expects
            // the generated name RuleSet2 while RuleSet1 is present.
            RuleSet ruleSet2 = ruleSetCollection.CreateRuleSet();

            Assert.AreEqual(2, ruleSetCollection.Count);
            Assert.AreEqual("RuleSet2", ruleSet2.Name);
            Assert.IsTrue(ruleSetCollection.Contains(ruleSet2));

            testRuleSetCollection(ruleSetCollection, wordFabric);

            // Indexes 1 and 2 are the two rules added after construction; the same Rule instances
            // now belong to both sets, so the round trip must cope with one rule appearing in two
            // sets.
            ruleSet2.Rules.Add(ruleSet.Rules[1]);
            ruleSet2.Rules.Add(ruleSet.Rules[2]);

            testRuleSetCollection(ruleSetCollection, wordFabric);

            // Leaves two sets with zero rules each, checking that empty sets keep their names
            // through serialization and rebuilding.
            ruleSet.Rules.Clear();
            ruleSet2.Rules.Clear();

            testRuleSetCollection(ruleSetCollection, wordFabric);

            // Removal is by name rather than by instance, so the count must drop from 2 to 1.
            ruleSetCollection.Remove(ruleSet2.Name);

            Assert.AreEqual(1, ruleSetCollection.Count);
            Assert.IsFalse(ruleSetCollection.Contains(ruleSet2));

            testRuleSetCollection(ruleSetCollection, wordFabric);
        }

        #endregion Public Methods



        #region Private Methods

        /// <summary>
        /// Matching is by position after the count check, so conversion and serialization must
        /// preserve the order of sets and of rules within each set.
        /// </summary>
        private static void assertRuleSetCollectionsAreEqual(RuleSetCollection expected,
            RuleSetDataCollection actual)
        {
            Assert.IsNotNull(expected);
            Assert.IsNotNull(actual);

            Assert.AreEqual(expected.Count, actual.Count);

            for (int index = 0; index < expected.Count; index++)
                assertRuleSetsAreEqual(expected[index], actual[index]);
        }

        private static void assertRuleSetsAreEqual(RuleSet expected, RuleSetData actual)
        {
            Assert.IsNotNull(expected);
            Assert.IsNotNull(actual);

            Assert.AreEqual(expected.Name, actual.Name);

            Assert.AreEqual(expected.Rules.Count, actual.Rules.Count);

            for (int index = 0; index < expected.Rules.Count; index++)
                assertRulesAreEqual(expected.Rules[index], actual.Rules[index]);
        }

        private static void assertRulesAreEqual(Rule expected, RuleData actual)
        {
            Assert.IsNotNull(expected);
            Assert.IsNotNull(actual);

            assertWordsAreEqual(expected.IfWord, actual.IfWordData);
            assertWordsAreEqual(expected.ThenWord, actual.ThenWordData);
            assertWordsAreEqual(expected.ChainWord, actual.ChainWordData);
        }

        /// <summary>
        /// Word types are compared through the type's Name string, because the data form stores
        /// only that name.
        /// </summary>
        private static void assertWordsAreEqual(Word expected, WordData actual)
        {
            Assert.IsNotNull(expected);
            Assert.IsNotNull(actual);

            Assert.AreEqual(expected.WordType.Name, actual.WordTypeName);
            Assert.AreEqual(expected.PrimaryGlyph.Value, actual.PrimaryGlyphValue);

            // Passes when both secondary parts are null or when their values are equal.
            Assert.IsTrue((expected.SecondaryGlyph == null && actual.SecondaryGlyphValue == null) ||
                (expected.SecondaryGlyph.Value == actual.SecondaryGlyphValue));
        }

        private static RuleSetDataCollection getDataAfterSerialization(RuleSetDataCollection data)
        {
            Assert.IsNotNull(data);

            // Passed by ref so the helper can replace data with its round-tripped copy, which is
            // what gets returned.
            SerializationHelper.Test(ref data);

            return data;
        }

        private static RuleSetDataCollection getDataAfterXmlSerialization(RuleSetDataCollection data)
        {
            Assert.IsNotNull(data);

            SerializationHelper.TestXml(ref data);

            return data;
        }

        /// <summary>
        /// Both serialization round trips start from the same freshly produced data, and the
        /// unserialized data is what gets returned.
        /// </summary>
        private RuleSetDataCollection getDataWithAssertions(RuleSetCollection ruleSetCollection)
        {
            Assert.IsNotNull(ruleSetCollection);

            RuleSetDataCollection data = ruleSetCollection.GetData();

            assertRuleSetCollectionsAreEqual(ruleSetCollection, data);

            RuleSetDataCollection serializedData = getDataAfterSerialization(data);

            assertRuleSetCollectionsAreEqual(ruleSetCollection, serializedData);

            // Uses data rather than serializedData, so the XML round trip is checked independently
            // of the other one.
            RuleSetDataCollection xmlSerializedData = getDataAfterXmlSerialization(data);

            assertRuleSetCollectionsAreEqual(ruleSetCollection, xmlSerializedData);

            return data;
        }

        /// <summary>
        /// Covers both directions of conversion. The model rebuilt by CreateFromData is compared
        /// with the original data, and the data taken from the rebuilt model is compared with the
        /// original model.
        /// </summary>
        private void testRuleSetCollection(RuleSetCollection expected, IWordFabric wordFabric)
        {
            Assert.IsNotNull(expected);
            Assert.IsNotNull(wordFabric);

            RuleSetDataCollection data = getDataWithAssertions(expected);

            RuleSetCollection actual = RuleSetCollection.CreateFromData(data, wordFabric);

            assertRuleSetCollectionsAreEqual(actual, data);

            RuleSetDataCollection actualData = getDataWithAssertions(actual);

            assertRuleSetCollectionsAreEqual(expected, actualData);
        }

        #endregion Private Methods



        #region Private Fields

        /// <summary>
        /// Backing field for the TestContext property.
        /// </summary>
        private TestContext testContextInstance;

        #endregion Private Fields
    }
}
