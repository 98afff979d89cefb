/*
 * Defines the "Loan" knowledge base for the shell. Age and Income are asked from the user through
 * their findStatement, while Adult and Approved are only assigned by rule bodies. AdultRule
 * derives Adult from Age, and ApprovalRule derives the goal Approved from Adult and Income, so the
 * goal depends on both inputs through this chain. Every variable and rule is built with the same
 * environment that the rule set receives.
 */
using System.Collections.Generic;
using Ralsavel;
using Ralsavel.Shell;

namespace ShellExample
{
    // A knowledge base written as Ralsavel.Core's statement templates generate it: each
    // statement body is "base.CheckMethodAccess();" followed by the statement text, conditions
    // are cast to global::Ralsavel.Shell.VariableValue, and a $Name variable reference reads
    // RuleSet.Variables["Name"].Value.

    public sealed class LoanRuleSet : RuleSet
    {
        /// <summary>
        /// The name strings given to Variables.Add, Goals.Add and the rule constructors are the
        /// same keys the rule bodies use with RuleSet.Variables[...], so renaming a variable means
        /// changing every one of them.
        /// </summary>
        public LoanRuleSet(ShellEnvironment environment)
            : base("Loan", "Выдача кредита", environment)
        {
            Variables.Add(new AgeVariable(environment));
            Variables.Add(new IncomeVariable(environment));
            Variables.Add(new AdultVariable(environment));
            Variables.Add(new ApprovedVariable(environment));
            Rules.Add(new AdultRule(environment));
            Rules.Add(new ApprovalRule(environment));
            Goals.Add("Approved");
        }
    }

    public sealed class AgeVariable : Variable
    {
        public AgeVariable(ShellEnvironment environment)
            : base("Age", "Возраст заемщика (лет): ", environment, "Integer")
        {
        }

        /// <summary>
        /// Age is filled by asking the user. Adult and Approved have no findStatement override here
        /// and get their values from the rules' branches.
        /// </summary>
        protected override void findStatement()
        {
            base.CheckMethodAccess();InputThis();
        }
    }

    public sealed class IncomeVariable : Variable
    {
        public IncomeVariable(ShellEnvironment environment)
            : base("Income", "Месячный доход заемщика: ", environment, "Real")
        {
        }

        protected override void findStatement()
        {
            base.CheckMethodAccess();InputThis();
        }
    }

    public sealed class AdultVariable : Variable
    {
        public AdultVariable(ShellEnvironment environment)
            : base("Adult", "Заемщик совершеннолетний", environment, "Boolean")
        {
        }
    }

    public sealed class ApprovedVariable : Variable
    {
        public ApprovedVariable(ShellEnvironment environment)
            : base("Approved", "Кредит одобрен", environment, "Boolean")
        {
        }
    }

    public sealed class AdultRule : Rule
    {
        /// <summary>
        /// The arrays list Age once and Adult twice, the same names the bodies below read and
        /// write.
        /// </summary>
        public AdultRule(ShellEnvironment environment)
            : base("AdultRule", "Совершеннолетие", environment,
                new[] { "Age" }, new[] { "Adult" }, new[] { "Adult" })
        {
        }

        protected override VariableValue ifStatement()
        {
            // The condition compares with 18L because Age is an Integer variable. With Age 17 the
            // condition is false and elseStatement sets Adult to false; with Age 18 the >= makes
            // it true.
            base.CheckMethodAccess();return (global::Ralsavel.Shell.VariableValue)(RuleSet.Variables["Age"].Value >= 18L);
        }

        protected override void thenStatement()
        {
            base.CheckMethodAccess();RuleSet.Variables["Adult"].Value = true;
        }

        /// <summary>
        /// With both branches assigning, Adult holds true or false whichever way the condition
        /// turns out.
        /// </summary>
        protected override void elseStatement()
        {
            base.CheckMethodAccess();RuleSet.Variables["Adult"].Value = false;
        }
    }

    public sealed class ApprovalRule : Rule
    {
        public ApprovalRule(ShellEnvironment environment)
            : base("ApprovalRule", "Одобрение", environment,
                new[] { "Adult", "Income" }, new[] { "Approved" }, new[] { "Approved" })
        {
        }

        protected override VariableValue ifStatement()
        {
            // Income is Real, so it is compared with 1000.0. With Adult true, an Income of 999.5
            // leads to Approved false and 1000.0 leads to Approved true; with Adult false,
            // Approved is false.
            base.CheckMethodAccess();return (global::Ralsavel.Shell.VariableValue)(RuleSet.Variables["Adult"].Value && RuleSet.Variables["Income"].Value >= 1000.0);
        }

        protected override void thenStatement()
        {
            base.CheckMethodAccess();RuleSet.Variables["Approved"].Value = true;
        }

        /// <summary>
        /// Setting Approved to false here means the goal also gets a value when the loan is
        /// refused.
        /// </summary>
        protected override void elseStatement()
        {
            base.CheckMethodAccess();RuleSet.Variables["Approved"].Value = false;
        }
    }
}
