/*
 * Defines small knowledge bases for the shell tests. Each is a RuleSet whose constructor adds its
 * variables, rules, triggers and goals. There are three kinds of variable: InputVariable asks at
 * the console when found, ConstantVariable builds its fixed value when found, and PlainVariable
 * only receives values from rules. The Rule and trigger subclasses override statement methods, and
 * each override begins with base.CheckMethodAccess(). They reach variables by name through
 * RuleSet.Variables, using the names their rule set adds. The sets cover a plain chain of rules,
 * an unreachable goal, a rollback, an endless toggle, triggers and a knowledge domain.
 */
using Ralsavel.Shell;

namespace Ralsavel.Shell.Tests
{
    // Test knowledge bases in the shape Ralsavel.Core generates: "base.CheckMethodAccess();"
    // then the statement text; $Name reads RuleSet.Variables["Name"].Value.

    /// <summary>
    /// Age and Income are asked at the console; Adult follows from Age, Approved (the goal) from
    /// Adult and Income.
    /// </summary>
    public class LoanRuleSet : RuleSet
    {
        public LoanRuleSet(ShellEnvironment environment)
            : base("Loan", "Loan", environment)
        {
            // Age is an Integer, so AdultRule compares it with the long 18L. Income is Real and is
            // compared with 1000.0.
            Variables.Add(new InputVariable("Age", "Age: ", environment, "Integer"));
            Variables.Add(new InputVariable("Income", "Income: ", environment, "Real"));
            Variables.Add(new PlainVariable("Adult", environment, "Boolean"));
            Variables.Add(new PlainVariable("Approved", environment, "Boolean"));
            Rules.Add(new AdultRule(environment));
            Rules.Add(new ApprovalRule(environment));
            // ApprovalRule reads Adult, which only AdultRule sets, so reaching Approved goes
            // through both rules.
            Goals.Add("Approved");
        }
    }

    /// <summary>
    /// Same rules, but the inputs are known constants: no console is needed.
    /// </summary>
    public sealed class KnownLoanRuleSet : RuleSet
    {
        public KnownLoanRuleSet(ShellEnvironment environment)
            : base("KnownLoan", "KnownLoan", environment)
        {
            // The constants have CLR types matching their declared types: a long for Integer, a
            // double for Real. With Age 30 and Income 2500, both 30 >= 18 and 2500 >= 1000 hold,
            // so both then statements set their variables to true.
            Variables.Add(new ConstantVariable("Age", environment, "Integer", 30L));
            Variables.Add(new ConstantVariable("Income", environment, "Real", 2500.0));
            Variables.Add(new PlainVariable("Adult", environment, "Boolean"));
            Variables.Add(new PlainVariable("Approved", environment, "Boolean"));
            Rules.Add(new AdultRule(environment));
            Rules.Add(new ApprovalRule(environment));
            Goals.Add("Approved");
        }
    }

    /// <summary>
    /// The goal Approved is set by no rule, so it can't be reached.
    /// </summary>
    public sealed class UnreachableRuleSet : RuleSet
    {
        public UnreachableRuleSet(ShellEnvironment environment)
            : base("Unreachable", "Unreachable", environment)
        {
            // There is no Income and no ApprovalRule. AdultRule can still set Adult, but nothing
            // ever assigns Approved.
            Variables.Add(new ConstantVariable("Age", environment, "Integer", 30L));
            Variables.Add(new PlainVariable("Adult", environment, "Boolean"));
            Variables.Add(new PlainVariable("Approved", environment, "Boolean"));
            Rules.Add(new AdultRule(environment));
            Goals.Add("Approved");
        }
    }

    /// <summary>
    /// FirstCodeRule and SecondCodeRule both set Code from Start, SecondCodeRule only while Code is
    /// unknown; the goal Done follows from Start and Code 2 alone. Taken in declaration order,
    /// FirstCodeRule leads into a dead end, and the run must roll back to try SecondCodeRule.
    /// </summary>
    public sealed class BacktrackRuleSet : RuleSet
    {
        public BacktrackRuleSet(ShellEnvironment environment)
            : base("Backtrack", "Backtrack", environment)
        {
            // Start is 1. If FirstCodeRule sets Code to 1, SecondCodeRule's predicate (Code
            // unknown) and DoneRule's predicate (Code == 2) are both false. Only from an unknown
            // Code can SecondCodeRule set 1 + 1 = 2, after which DoneRule sets Done.
            Variables.Add(new ConstantVariable("Start", environment, "Integer", 1L));
            Variables.Add(new PlainVariable("Code", environment, "Integer"));
            Variables.Add(new PlainVariable("Done", environment, "Boolean"));
            Rules.Add(new FirstCodeRule(environment));
            Rules.Add(new SecondCodeRule(environment));
            Rules.Add(new DoneRule(environment));
            Goals.Add("Done");
        }
    }

    /// <summary>
    /// ToggleRule flips Flag at every step, and no rule sets the goal Done.
    /// </summary>
    public sealed class ToggleRuleSet : RuleSet
    {
        public ToggleRuleSet(ShellEnvironment environment)
            : base("Toggle", "Toggle", environment)
        {
            // Flag starts false and alternates true, false, true with each ToggleRule step. Done
            // is declared but no rule sets it.
            Variables.Add(new ConstantVariable("Flag", environment, "Boolean", false));
            Variables.Add(new PlainVariable("Done", environment, "Boolean"));
            Rules.Add(new ToggleRule(environment));
            Goals.Add("Done");
        }
    }

    /// <summary>
    /// The four code rules run while the custom trigger CodeUnknown responds, DoneRule once Code
    /// is known (VariableKnownTrigger); the goal Done follows. In the default mode the triggers
    /// are checked on other threads while rules' predicates run.
    /// </summary>
    public sealed class TriggerRuleSet : RuleSet
    {
        public TriggerRuleSet(ShellEnvironment environment)
            : base("Triggers", "Triggers", environment)
        {
            Variables.Add(new ConstantVariable("Start", environment, "Integer", 1L));
            Variables.Add(new PlainVariable("Code", environment, "Integer"));
            Variables.Add(new PlainVariable("Done", environment, "Boolean"));
            // The trigger object is registered once here. The code rules refer to it only through
            // separate CustomTrigger instances carrying its name, CodeUnknown.
            CustomTriggers.Add(new CodeUnknownTrigger(environment));
            for (int i = 1; i <= 4; i++)
                Rules.Add(new TriggeredCodeRule("CodeRule" + i, environment, new CustomTrigger("CodeUnknown")));
            // TriggeredDoneRule lists only Start as input, so it is the VariableKnownTrigger that
            // ties it to Code being known.
            Rules.Add(new TriggeredDoneRule(environment, new VariableKnownTrigger("Code")));
            Goals.Add("Done");
        }
    }

    /// <summary>
    /// Declares the domain Loans; Start and the rule set itself are linked to it, and DoneRule
    /// runs only while Loans is a current domain.
    /// </summary>
    public sealed class DomainRuleSet : RuleSet
    {
        /// <summary>
        /// The string in the last argument converts to a KnowledgeDomainLink, linking the rule set
        /// itself to Loans.
        /// </summary>
        public DomainRuleSet(ShellEnvironment environment)
            : base("Domains", "Domains", environment, null, new KnowledgeDomainLink[] { "Loans" })
        {
            // KnowledgeDomains.Add takes two strings, here both Loans. Start is then linked to the
            // same domain through its last constructor argument.
            KnowledgeDomains.Add("Loans", "Loans");
            Variables.Add(new ConstantVariable("Start", environment, "Integer", 1L, "Loans"));
            Variables.Add(new PlainVariable("Done", environment, "Boolean"));
            // The same TriggeredDoneRule used with triggers is reused here, this time gated by a
            // KnowledgeDomainTrigger on Loans.
            Rules.Add(new TriggeredDoneRule(environment, new KnowledgeDomainTrigger("Loans")));
            Goals.Add("Done");
        }
    }

    /// <summary>
    /// Custom trigger that responds while Code has no known value. TriggerRuleSet's code rules
    /// refer to it by the name CodeUnknown.
    /// </summary>
    public sealed class CodeUnknownTrigger : TriggerKnowledge
    {
        public CodeUnknownTrigger(ShellEnvironment environment)
            : base("CodeUnknown", "CodeUnknown", environment)
        {
        }

        protected override bool responseStatement()
        {
            // This turns false as soon as any code rule gives Code a value.
            base.CheckMethodAccess();return !RuleSet.Variables["Code"].Value.IsKnown();
        }
    }

    /// <summary>
    /// When its value is looked for, InputThis is called. The prompt passed to the base, such as
    /// "Age: ", differs from the name, unlike the other variable kinds.
    /// </summary>
    public sealed class InputVariable : Variable
    {
        public InputVariable(string name, string prompt, ShellEnvironment environment, string type)
            : base(name, prompt, environment, type)
        {
        }

        protected override void findStatement()
        {
            base.CheckMethodAccess();InputThis();
        }
    }

    public sealed class ConstantVariable : Variable
    {
        private readonly string type;

        /// <summary>
        /// Stored as given (30L, 2500.0 or false) and turned into a VariableValue of the named type
        /// only in findStatement.
        /// </summary>
        private readonly object constant;

        // The value is made when found: the global contexts it needs are set only while knowledge
        // code runs, not while the rule set is built.
        public ConstantVariable(string name, ShellEnvironment environment, string type, object constant, string domain = null)
            : base(name, name, environment, type, knowledgeDomains: domain == null ? null : new KnowledgeDomainLink[] { domain })
        {
            this.type = type;
            this.constant = constant;
        }

        protected override void findStatement()
        {
            // The type is looked up by its name, such as Integer, in the environment's
            // VariableTypes. FullPrecisionFactor is passed along when the value is created.
            base.CheckMethodAccess();Value = VariableValue.Create(Environment.VariableTypes[type], constant, Environment.FullPrecisionFactor);
        }
    }

    /// <summary>
    /// It overrides no find statement, so its value can come only from rules' then or else
    /// statements.
    /// </summary>
    public sealed class PlainVariable : Variable
    {
        public PlainVariable(string name, ShellEnvironment environment, string type)
            : base(name, name, environment, type)
        {
        }
    }

    public sealed class AdultRule : Rule
    {
        public AdultRule(ShellEnvironment environment)
            : base("AdultRule", "AdultRule", environment, new[] { "Age" }, new[] { "Adult" }, new[] { "Adult" })
        {
        }

        protected override VariableValue ifStatement()
        {
            // The comparison result is cast back to VariableValue for the if statement. The then
            // and else statements set Adult to true or false.
            base.CheckMethodAccess();return (global::Ralsavel.Shell.VariableValue)(RuleSet.Variables["Age"].Value >= 18L);
        }

        protected override void thenStatement()
        {
            base.CheckMethodAccess();RuleSet.Variables["Adult"].Value = true;
        }

        protected override void elseStatement()
        {
            base.CheckMethodAccess();RuleSet.Variables["Adult"].Value = false;
        }
    }

    public sealed class ApprovalRule : Rule
    {
        public ApprovalRule(ShellEnvironment environment)
            : base("ApprovalRule", "ApprovalRule", environment, new[] { "Adult", "Income" }, new[] { "Approved" }, new[] { "Approved" })
        {
        }

        protected override VariableValue ifStatement()
        {
            // Both parts must hold: for example, an adult with Income 999.5 fails the 1000.0 bound
            // and gets Approved false.
            base.CheckMethodAccess();return (global::Ralsavel.Shell.VariableValue)(RuleSet.Variables["Adult"].Value && RuleSet.Variables["Income"].Value >= 1000.0);
        }

        protected override void thenStatement()
        {
            base.CheckMethodAccess();RuleSet.Variables["Approved"].Value = true;
        }

        protected override void elseStatement()
        {
            base.CheckMethodAccess();RuleSet.Variables["Approved"].Value = false;
        }
    }

    public sealed class TriggeredCodeRule : Rule
    {
        /// <summary>
        /// Only the trigger is passed, as a named argument. No third name array is given, unlike
        /// AdultRule.
        /// </summary>
        public TriggeredCodeRule(string name, ShellEnvironment environment, ITrigger trigger)
            : base(name, name, environment, new[] { "Start" }, new[] { "Code" }, trigger: trigger)
        {
        }

        protected override void thenStatement()
        {
            // Every copy writes the same value, 2.
            base.CheckMethodAccess();RuleSet.Variables["Code"].Value = 2L;
        }
    }

    public sealed class TriggeredDoneRule : Rule
    {
        public TriggeredDoneRule(ShellEnvironment environment, ITrigger trigger)
            : base("DoneRule", "DoneRule", environment, new[] { "Start" }, new[] { "Done" }, trigger: trigger)
        {
        }

        protected override void thenStatement()
        {
            base.CheckMethodAccess();RuleSet.Variables["Done"].Value = true;
        }
    }

    public sealed class FirstCodeRule : Rule
    {
        public FirstCodeRule(ShellEnvironment environment)
            : base("FirstCodeRule", "FirstCodeRule", environment, new[] { "Start" }, new[] { "Code" })
        {
        }

        protected override void thenStatement()
        {
            base.CheckMethodAccess();RuleSet.Variables["Code"].Value = 1L;
        }
    }

    public sealed class SecondCodeRule : Rule
    {
        public SecondCodeRule(ShellEnvironment environment)
            : base("SecondCodeRule", "SecondCodeRule", environment, new[] { "Start" }, new[] { "Code" })
        {
        }

        protected override bool predicateStatement()
        {
            // True only while Code is unknown, so once FirstCodeRule has set Code to 1 this rule
            // no longer applies.
            base.CheckMethodAccess();return (global::System.Boolean)((global::Ralsavel.Shell.VariableValue)(!RuleSet.Variables["Code"].Value.IsKnown()));
        }

        protected override void thenStatement()
        {
            // With Start 1, Code becomes 1 + 1 = 2, the value DoneRule needs.
            base.CheckMethodAccess();RuleSet.Variables["Code"].Value = RuleSet.Variables["Start"].Value + 1L;
        }
    }

    public sealed class DoneRule : Rule
    {
        public DoneRule(ShellEnvironment environment)
            : base("DoneRule", "DoneRule", environment, new[] { "Code", "Start" }, new[] { "Done" })
        {
        }

        protected override bool predicateStatement()
        {
            // IsKnown comes first, and && short-circuits, so Code is compared with 2 only when it
            // is known.
            base.CheckMethodAccess();return RuleSet.Variables["Code"].Value.IsKnown() && (global::System.Boolean)(RuleSet.Variables["Code"].Value == 2L);
        }

        protected override void thenStatement()
        {
            base.CheckMethodAccess();RuleSet.Variables["Done"].Value = true;
        }
    }

    public sealed class ToggleRule : Rule
    {
        public ToggleRule(ShellEnvironment environment)
            : base("ToggleRule", "ToggleRule", environment, new[] { "Flag" }, new[] { "Flag" })
        {
        }

        protected override void thenStatement()
        {
            // The current value is negated on each run: false becomes true, then true becomes
            // false.
            base.CheckMethodAccess();RuleSet.Variables["Flag"].Value = !RuleSet.Variables["Flag"].Value;
        }
    }
}
