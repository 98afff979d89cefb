/*
 * Tests the rule-set model: verification with nested results and filtering, binary round trips and
 * refusal of foreign types, finding references and renaming, removal, child walks and the resource
 * and metadata providers. Each test builds its own small model with createRuleSet, so no state is
 * shared between tests.
 */
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Ralsavel.Core.Models;
using Ralsavel.Core.Models.Code;
using Ralsavel.Core.Models.Verification;

namespace Ralsavel.Core.Tests
{
    [TestClass]
    public class ModelTests
    {
        /// <summary>
        /// Builds the set "Set" with Integer variables x and y, y listing x in FindUsingVariables,
        /// rule R1 using x and setting y, and goal x; x is therefore referenced from the set, the
        /// rule and y.
        /// </summary>
        private static RuleSet createRuleSet(string condition = "$x > 1")
        {
            var ruleSet = new RuleSet("Set");
            ruleSet.Variables.Add(new Variable("x", "Integer"));
            ruleSet.Variables.Add(new Variable("y", "Integer"));
            ruleSet.Variables["y"].FindUsingVariables.Add("x");
            var rule = new Rule { Name = "R1", IfStatement = new ConditionStatement(condition), ThenStatement = new ProcedureStatement("$y = $x;") };
            rule.UsingVariables.Add("x");
            rule.ThenSetVariables.Add("y");
            ruleSet.Rules.Add(rule);
            ruleSet.Goals.Add("x");
            return ruleSet;
        }

        /// <summary>
        /// Flattens depth first: each error's Info, then the errors of its inner results, so a code
        /// error reported inside a rule is found too.
        /// </summary>
        private static VerificationInfoItem[] allErrors(VerificationResults results)
        {
            return results.Errors.SelectMany(item => new[] { item.Info }.Concat(item.HasInnerResults ? allErrors(item.InnerResults) : new VerificationInfoItem[0])).ToArray();
        }

        [TestMethod]
        public void Verify_ReportsUnclosedBracketInsideRuleAndUnnamedVariable()
        {
            var ruleSet = createRuleSet("($x > 1");
            ruleSet.Variables.Add(new Variable { VariableType = "Integer" });

            var results = ruleSet.Verify();

            Assert.IsFalse(results.IsSuccessful);
            var errors = allErrors(results);
            var checker = errors.OfType<VerificationCodeCheckerInfoItem>().Single();
            // "($x > 1" has seven characters at indexes 0 to 6, so index 7 is the end of the text,
            // where the missing ')' was expected.
            Assert.AreEqual(7, checker.Results.ErrorIndex);
            Assert.AreEqual(')', checker.Results.ExpectedChar.Value);
            Assert.IsTrue(errors.OfType<VerificationPropertyInfoItem>().Any(item => item.PropertyName == "Name" && item.ObjectData.Class.TextName == "Переменная"));
            // The unchanged default condition verifies cleanly, so the errors above come only from
            // the broken bracket and the unnamed variable.
            Assert.IsTrue(createRuleSet().Verify().IsSuccessful);
        }

        [TestMethod]
        public void Verify_FilterDropsExcludedItemTypes()
        {
            var results = createRuleSet("($x > 1").Verify();
            var filter = new VerificationFilterCollection { new VerificationInfoTypeFilter(typeof(VerificationCodeCheckerInfoItem)) };

            var filtered = results.Filter(filter);

            Assert.IsTrue(allErrors(results).OfType<VerificationCodeCheckerInfoItem>().Any());
            // The original results still hold the checker item after Filter, so Filter returns new
            // results and leaves its source as it was.
            Assert.IsFalse(allErrors(filtered).OfType<VerificationCodeCheckerInfoItem>().Any());
        }

        [TestMethod]
        public void Serialize_RoundTripKeepsModelAndVerification()
        {
            var ruleSet = createRuleSet("($x > 1");
            var stream = new MemoryStream();

            ruleSet.Serialize(stream);
            // Serialize leaves the stream at its end, so it is rewound before reading.
            stream.Position = 0;
            var loaded = RuleSet.Deserialize(stream);

            Assert.AreEqual("Set", loaded.Name);
            Assert.AreEqual("($x > 1", loaded.Rules["R1"].IfStatement.Text);
            CollectionAssert.AreEqual(new[] { "x" }, loaded.Goals.ToArray());
            Assert.IsTrue(allErrors(loaded.Verify()).OfType<VerificationCodeCheckerInfoItem>().Any());
        }

        [TestMethod]
        public void FindReferencesAndRename_UpdateEveryReference()
        {
            var ruleSet = createRuleSet();
            var x = ruleSet.Variables["x"];

            var references = x.FindReferences(ruleSet);
            // AreEquivalent ignores order, because only the set of referring objects matters here.
            CollectionAssert.AreEquivalent(new Knowledge[] { ruleSet, ruleSet.Rules["R1"], ruleSet.Variables["y"] }, references.References.Keys.ToArray());

            x.Rename("z", references);

            Assert.AreEqual("z", x.Name);
            CollectionAssert.AreEqual(new[] { "z" }, ruleSet.Goals.ToArray());
            CollectionAssert.AreEqual(new[] { "z" }, ruleSet.Rules["R1"].UsingVariables.ToArray());
            CollectionAssert.AreEqual(new[] { "z" }, ruleSet.Variables["y"].FindUsingVariables.ToArray());
            // The found references are now stale and can't be used again.
            Assert.ThrowsException<RalsavelModelException>(() => x.Rename("w", references));
        }

        [TestMethod]
        public void Rename_KnowledgeIsFoundUnderNewName()
        {
            var ruleSet = createRuleSet();
            var x = ruleSet.Variables["x"];

            x.Rename("z", x.FindReferences(ruleSet));

            // After the rename the collection finds the same object under "z", so the name "x" is
            // free and a new variable x can be added.
            Assert.AreSame(x, ruleSet.Variables["z"]);
            Assert.IsFalse(ruleSet.Variables.Contains("x"));
            ruleSet.Variables.Add(new Variable("x", "Integer"));

            var knowledgeBase = new KnowledgeBase("Base");
            knowledgeBase.RuleSets.Add(ruleSet);
            ruleSet.Rename("Set2", knowledgeBase);
            Assert.AreSame(ruleSet, knowledgeBase.RuleSets["Set2"]);
        }

        [TestMethod]
        public void FoundReferences_SerializeRoundTrip()
        {
            var ruleSet = createRuleSet();
            var references = ruleSet.Variables["x"].FindReferences(ruleSet);
            var stream = new MemoryStream();

            references.Serialize(stream);
            stream.Position = 0;
            // The model data from the original references is passed in, and the loaded RuleSet is
            // asserted to be that same instance, not a copy.
            var loaded = KnowledgeReferencesFound.Deserialize(stream, references.GetModelData());

            Assert.AreEqual("x", loaded.KnowledgeName);
            Assert.AreSame(ruleSet, loaded.RuleSet);
        }

        [TestMethod]
        public void Deserialize_RefusesTypesOutsideTheModel()
        {
            var stream = new MemoryStream();
            // RalsavelSerializationBinder allows only primitives, strings, a few value types,
            // listed generics and project types, so System.Version is outside what the model
            // loaders should accept.
            new BinaryFormatter().Serialize(stream, new System.Version(1, 2));

            stream.Position = 0;
            Assert.ThrowsException<SerializationException>(() => KnowledgeBase.Deserialize(stream));
            // The first failed read may have moved the stream, so it is rewound again.
            stream.Position = 0;
            Assert.ThrowsException<SerializationException>(() => RuleSet.Deserialize(stream));
        }

        [TestMethod]
        public void RenameAndRemove_ErrorPaths()
        {
            var ruleSet = createRuleSet();
            var x = ruleSet.Variables["x"];

            // These three renames fail: "y" is already taken, "bad name" is invalid, and the other
            // set does not contain x.
            Assert.ThrowsException<RalsavelPropertyException>(() => x.Rename("y", ruleSet));
            Assert.ThrowsException<RalsavelPropertyException>(() => x.Rename("bad name", ruleSet));
            Assert.ThrowsException<RalsavelModelException>(() => x.Rename("z", new RuleSet("Other")));
            // No failed rename leaves a partial change behind.
            Assert.AreEqual("x", x.Name);

            x.Remove(ruleSet);

            Assert.IsFalse(ruleSet.Variables.Contains(x));
            Assert.AreEqual(0, ruleSet.Goals.Count);
            Assert.AreEqual(0, ruleSet.Rules["R1"].UsingVariables.Count);
        }

        [TestMethod]
        public void GetChildren_FilteredOutRuleDoesNotEndWalk()
        {
            var ruleSet = createRuleSet();
            ruleSet.Rules.Add(new Rule { Name = "R2" });

            // The predicate rejects R2, yet R1 and both variables are still returned, and the set
            // itself is not among its children.
            var children = ruleSet.GetChildren(data => data.Name != "R2").ToArray();

            CollectionAssert.AreEquivalent(new object[] { ruleSet.Rules["R1"], ruleSet.Variables["x"], ruleSet.Variables["y"] }, children);
        }

        [TestMethod]
        public void Rename_LeavesPropertyWithoutOldNameAlone()
        {
            var ruleSet = createRuleSet();
            var x = ruleSet.Variables["x"];
            var references = x.FindReferences(ruleSet);
            // The references were found while R1 still used x, so this entry is stale; Rename
            // skips it rather than failing or adding z.
            ruleSet.Rules["R1"].UsingVariables.Remove("x");

            x.Rename("z", references);

            Assert.AreEqual(0, ruleSet.Rules["R1"].UsingVariables.Count);
            CollectionAssert.AreEqual(new[] { "z" }, ruleSet.Goals.ToArray());
        }

        [TestMethod]
        public void PropertyException_SerializeRoundTrip()
        {
            var stream = new MemoryStream();

            new BinaryFormatter().Serialize(stream, new RalsavelPropertyException("Variable", "Name"));
            stream.Position = 0;
            var loaded = (RalsavelPropertyException)new BinaryFormatter().Deserialize(stream);

            Assert.AreEqual("Variable", loaded.ClassName);
            Assert.AreEqual("Name", loaded.PropertyName);
        }

        [TestMethod]
        public void Providers_IndexerAddsSetter()
        {
            var resources = new ResourceProvider();
            var metadata = new MetadataProvider();

            resources["size"] = 3;
            metadata["author"] = "me";

            // The resource setter stores the type name of the value, here System.Int32, while the
            // metadata setter keeps the value itself.
            Assert.AreEqual(typeof(int).FullName, resources.Setters.Single().Type);
            Assert.AreEqual("me", metadata.Setters.Single().Value);
        }
    }
}
