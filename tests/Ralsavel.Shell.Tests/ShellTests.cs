/*
 * Runs the inference shell end to end. Each test builds a ShellEnvironment over an in-memory
 * console, so scripted input lines answer the variable prompts and the output can be read back. It
 * then selects a rule-set type, runs ForwardChainingUnit and checks variables and history items.
 * Other tests cover step and transaction rollback, the shell manager, conflict strategies,
 * confidence aggregation, trigger printing and execution modes.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Ralsavel.Shell.Console;
using Ralsavel.Shell.Inference;
using Ralsavel.Shell.Manager;
using Ralsavel.Shell.Strategics.Custom;

namespace Ralsavel.Shell.Tests
{
    [TestClass]
    public class ShellTests
    {
        /// <summary>
        /// Each line of input answers one prompt. Output can be passed in so a test can count
        /// prompts, and the default type collection and full-precision confidence factor match what
        /// the rule sets expect.
        /// </summary>
        private static ShellEnvironment createEnvironment(string input, StringWriter output = null)
        {
            var console = new ShellConsole(new StringReader(input), output ?? new StringWriter(), new StringWriter(),
                ConsoleDisposeFlags.None);
            return new ShellEnvironment(console, VariableTypeCollection.CreateDefaultTypeCollection(), null,
                ConfidenceFactor.DefaultFullPrecisionFactor);
        }

        [TestMethod]
        public void InferenceReachesGoalFromConsoleInput()
        {
            // Age 30 and Income 2500 lead the rules to Approved = true.
            using (var environment = createEnvironment("30\n2500\n"))
            {
                environment.SelectRuleSet<LoanRuleSet>();
                // Variables are then asked in declaration order: Age, then Income.
                environment.UseSingleThreading = true;

                Assert.IsTrue(new ForwardChainingUnit(environment).ProcessInference());
                Assert.IsTrue(environment.RuleSet.IsSuccess);
                Assert.IsTrue((bool)environment.RuleSet.Variables["Approved"].Value);
            }
        }

        [TestMethod]
        public void InferenceTakesElseBranchForMinor()
        {
            // Age 15 makes the adult rule set Adult to false, and Approved then stays false as
            // well.
            using (var environment = createEnvironment("15\n2500\n"))
            {
                environment.SelectRuleSet<LoanRuleSet>();
                // Variables are then asked in declaration order: Age, then Income.
                environment.UseSingleThreading = true;

                Assert.IsTrue(new ForwardChainingUnit(environment).ProcessInference());
                Assert.IsFalse((bool)environment.RuleSet.Variables["Adult"].Value);
                Assert.IsFalse((bool)environment.RuleSet.Variables["Approved"].Value);
            }
        }

        [TestMethod]
        public void InferenceFailsWhenGoalCannotBeReached()
        {
            // No input is needed, because no rule can reach the goal.
            using (var environment = createEnvironment(""))
            {
                environment.SelectRuleSet<UnreachableRuleSet>();

                Assert.IsFalse(new ForwardChainingUnit(environment).ProcessInference());
                Assert.IsFalse(environment.RuleSet.IsSuccess);
                // A failed run leaves the goal unknown, not false.
                Assert.IsFalse(environment.RuleSet.Variables["Approved"].Value.IsKnown());
                // No rule sets the goal: the run ends in a recorded dead end.
                Assert.IsTrue(environment.History.OfType<History.HistoryErrorItem>()
                    .Any(item => item.MessageType == History.HistoryErrorType.DeadEnd));
            }
        }

        [TestMethod]
        public void InferenceRollsBackDeadEndAndTriesNextRule()
        {
            using (var environment = createEnvironment(""))
            {
                environment.SelectRuleSet<BacktrackRuleSet>();
                // Rules are then taken in declaration order: FirstCodeRule comes first.
                environment.UseSingleThreading = true;

                Assert.IsTrue(new ForwardChainingUnit(environment).ProcessInference());
                // Code ends up as 2, and the dead end is recorded as a warning, not as the error
                // item seen when the goal is unreachable, because the next rule recovered from it.
                Assert.AreEqual(2L, (long)environment.RuleSet.Variables["Code"].Value);
                Assert.IsTrue(environment.History.OfType<History.HistoryWarningItem>()
                    .Any(item => item.MessageType == History.HistoryWarningType.DeadEnd));
            }
        }

        [TestMethod]
        public void ToggleRuleIsReportedAsCircular()
        {
            using (var environment = createEnvironment(""))
            {
                environment.SelectRuleSet<ToggleRuleSet>();
                // A low CircularityThreshold makes the rule that flips Flag back and forth count
                // as circular, so the run fails with a circularity item in the history.
                environment.RuleSet.Metadata["CircularityThreshold"] = 2;

                Assert.IsFalse(new ForwardChainingUnit(environment).ProcessInference());
                Assert.IsTrue(environment.History.OfType<History.HistoryCircularityItem>().Any());
            }
        }

        [TestMethod]
        public void TriggersGiveSameResultInDefaultMode()
        {
            // Runs ten times with UseSingleThreading left unset, so a result that changed from run
            // to run would likely show up.
            for (int run = 0; run < 10; run++)
                using (var environment = createEnvironment(""))
                {
                    environment.SelectRuleSet<TriggerRuleSet>();

                    Assert.IsTrue(new ForwardChainingUnit(environment).ProcessInference());
                    Assert.AreEqual(2L, (long)environment.RuleSet.Variables["Code"].Value);
                }
        }

        [TestMethod]
        public void DeclaredDomainTriggerFiresRule()
        {
            using (var environment = createEnvironment(""))
            {
                environment.SelectRuleSet<DomainRuleSet>();

                Assert.IsTrue(new ForwardChainingUnit(environment).ProcessInference());
                Assert.IsTrue((bool)environment.RuleSet.Variables["Done"].Value);
            }
        }

        [TestMethod]
        public void InferenceWithoutRuleSetThrows()
        {
            using (var environment = createEnvironment(""))
            {
                var exception = Assert.ThrowsException<RalsavelShellException>(
                    () => new ForwardChainingUnit(environment).ProcessInference());
                // Running without SelectRuleSet fails at once with the typed exception instead of
                // running on an empty set.
                Assert.AreEqual("RuleSetNotSelected", exception.ExceptionType);
            }
        }

        [TestMethod]
        public void ConsoleInputAsksAgainForUnparsableValue()
        {
            var output = new StringWriter();
            using (var environment = createEnvironment("abc\n42\n", output))
            {
                environment.SelectRuleSet<LoanRuleSet>();

                // "abc" cannot be read as Integer, so the prompt is shown again, and "42" is
                // accepted.
                VariableValue value = environment.Input("Integer", "N: ");

                Assert.AreEqual(42L, (long)value);
                // Splitting on the prompt gives one more piece than it has matches: 3 pieces - 1 =
                // 2 prompts.
                Assert.AreEqual(2, output.ToString().Split(new[] { "N: " }, StringSplitOptions.None).Length - 1);
            }
        }

        [TestMethod]
        public void RollbackOfStepRestoresVariable()
        {
            using (var environment = createEnvironment(""))
            {
                environment.SelectRuleSet<LoanRuleSet>();
                // The step receives the transaction made by the assignment below; RollbackLast
                // undoes it and removes the step, leaving Count at 0.
                environment.Steps.Add(new Step(environment, StepType.Inference, "test", 1));
                var age = environment.RuleSet.Variables["Age"];

                age.Value = 30L;
                Assert.IsTrue(age.Value.IsKnown());

                environment.Steps.RollbackLast();

                Assert.IsFalse(age.Value.IsKnown());
                Assert.AreEqual(0, environment.Steps.Count);
            }
        }

        [TestMethod]
        public void RollbackOfMoreTransactionsThanRecordedThrows()
        {
            using (var environment = createEnvironment(""))
            {
                environment.SelectRuleSet<LoanRuleSet>();
                var step = new Step(environment, StepType.Inference, "test", 1);
                environment.Steps.Add(step);
                environment.RuleSet.Variables["Age"].Value = 30L;

                // Asking for two rollbacks with one recorded throws before anything is undone, so
                // Age stays known.
                Assert.ThrowsException<ArgumentException>(() => step.Transactions.Rollback(2));
                Assert.IsTrue(environment.RuleSet.Variables["Age"].Value.IsKnown());
            }
        }

        [TestMethod]
        public void ValueOfWrongTypeIsRefused()
        {
            using (var environment = createEnvironment(""))
            {
                environment.SelectRuleSet<LoanRuleSet>();
                environment.Steps.Add(new Step(environment, StepType.Inference, "test", 1));

                // A string cannot be stored in an Integer variable while a step is recording.
                Assert.ThrowsException<RalsavelShellException>(
                    () => environment.RuleSet.Variables["Age"].Value = "thirty");
            }
        }

        [TestMethod]
        public void ShellManagerProcessesTwoRecords()
        {
            using (var manager = new ShellManager())
            {
                manager.AddRecord<KnownLoanRuleSet>();
                manager.AddRecord<UnreachableRuleSet>();

                // Each record runs its own rule set, and results come back in the order the
                // records were added.
                var result = manager.ProcessAllRecords();

                Assert.AreEqual(2, result.RecordsCount);
                Assert.IsTrue(manager.Records[0].InferenceResult);
                Assert.IsFalse(manager.Records[1].InferenceResult);
            }
        }

        [TestMethod]
        public void SpecificityStrategyPutsMoreSpecificRuleFirst()
        {
            using (var environment = createEnvironment(""))
            {
                environment.SelectRuleSet<LoanRuleSet>();
                var ruleSet = environment.RuleSet;
                var set = new ConflictingSet(ruleSet.Rules);

                set.ApplyStrategy(new SpecificityConflictStrategy(ruleSet));

                // Specificity puts ApprovalRule ahead of AdultRule in the conflicting set.
                CollectionAssert.AreEqual(new[] { "ApprovalRule", "AdultRule" },
                    set.Rules.Select(rule => rule.Name).ToArray());
            }
        }

        [TestMethod]
        public void ManagerRecordIsIdleAgainAfterFailedInference()
        {
            // The record disposes the environment with itself.
            using (var record = new ManagerRecord(new ForwardChainingUnit(createEnvironment("")), System.Threading.ThreadPriority.Normal))
            {
                // No rule set is selected, so the inference throws.
                Assert.ThrowsException<RalsavelShellException>(() => record.ProcessInference());

                // The record returns to Idle even after its inference throws, so it can be run
                // again.
                Assert.AreEqual(ManagerRecordState.Idle, record.State);
            }
        }

        [TestMethod]
        public void AggregationStrategy4StaysOnFullPrecisionScale()
        {
            using (var environment = createEnvironment(""))
            {
                environment.SelectRuleSet<LoanRuleSet>();
                // The rule set's confidence state is installed as the globals for the aggregation
                // below, and ResetGlobals clears it at the end.
                environment.SetGlobals(environment.RuleSet.ConfidenceStrategy.State);

                // Full precision 100: 100 * (1 - 0.4 * 0.5) = 80.
                Assert.AreEqual(80.0, (double)new AggregationStrategy4().Aggregation(60, 50), 1e-9);

                environment.ResetGlobals();
            }
        }

        [TestMethod]
        public void VariableUsedAndThenSetIsNotElseSet()
        {
            using (var environment = createEnvironment(""))
            {
                environment.SelectRuleSet<ToggleRuleSet>();

                var affectType = environment.RuleSet.Rules["ToggleRule"].GetVariableAffectType("Flag");

                // Flag is read and set in the then-branch, so both flags combine and ElseSet stays
                // clear.
                Assert.AreEqual(RuleVariableAffectType.Using | RuleVariableAffectType.ThenSet, affectType);
                Assert.IsFalse(affectType.HasFlag(RuleVariableAffectType.ElseSet));
            }
        }

        [TestMethod]
        public void NullValueIsNotKnown()
        {
            // The cast picks the VariableValue overload; null counts as unknown rather than
            // throwing.
            Assert.IsFalse(Knowledge.IsKnown((VariableValue)null));
        }

        [TestMethod]
        public void NestedGroupIsWrappedAfterDelimiter()
        {
            var nested = new TriggerConjunctor(new ITrigger[] { new VariableKnownTrigger("B"), new VariableKnownTrigger("C") });
            var trigger = new TriggerDisjunctor(new ITrigger[] { new VariableKnownTrigger("A"), nested });

            // The conjunctor has two items, so it is wrapped in parentheses after the "||"
            // delimiter, and the first item is printed without a leading delimiter.
            Assert.AreEqual("IsKnown(\"A\")||(IsKnown(\"B\")&&IsKnown(\"C\"))", trigger.ToString());
        }

        [TestMethod]
        public void FailedNestedModeLeavesNoStaleMode()
        {
            using (var environment = createEnvironment(""))
            {
                environment.SelectRuleSet<LoanRuleSet>();
                environment.Steps.Add(new Step(environment, StepType.Inference, "test", 1));

                Assert.ThrowsException<RalsavelShellException>(() => environment.ExecuteInMode(
                    () => environment.ExecuteInMode(() => { }, "ForbidTransactions"), "ForbidTransactions"));
                // The inner call for the same mode throws, and the outer mode is not left in
                // ExecutionMode either.
                Assert.AreEqual(0, environment.ExecutionMode.Count);
            }
        }
    }
}
