using Ralsavel.Common;
using Ralsavel.ObjectModel;
using Ralsavel.Shared;
using System;
using System.Diagnostics.Contracts;

namespace Ralsavel.Shell.Strategics
{
    /// <summary>This class represents a execution item. It saves a rule and the execution result.</summary>
    public sealed class RuleExecutionItem
    {
        /// <summary>Gets a rule to which is connected this item.</summary>
        public Rule Rule { get; private set; }

        /// <summary>Gets an execution result of the rule to which is connected this item.</summary>
        public Boolean IsSuccess { get; private set; }

        /// <summary>Creates an instance with the execution item and its result.</summary>
        /// <param name="rule">A rule.</param>
        /// <param name="isSuccess">An execution result.</param>
        public RuleExecutionItem(Rule rule, Boolean isSuccess)
        {
            // The rule name is the collection key, so it must be a valid identifier. A null rule
            // throws while the name is read.
            Contract.Requires<InvalidIdentifierException>(IdentifierRules.IsValid(rule.Name));
            Rule = rule;
            IsSuccess = isSuccess;
        }
    }

    /// <summary>Represents a collection of rule execution items.</summary>
    public sealed class RuleExecutionCollection : ObjectKeyedCollection<String, RuleExecutionItem>
    {
        /// <summary>Adds a new execution result to collection.</summary>
        /// <param name="rule">A rule.</param>
        /// <param name="isSuccess">An execution result.</param>
        public void Add(Rule rule, Boolean isSuccess)
        {
            Contract.Requires<InvalidIdentifierException>(IdentifierRules.IsValid(rule.Name));
            Add(new RuleExecutionItem(rule, isSuccess));
        }

        /// <summary>
        /// Items are keyed by rule name.
        /// </summary>
        protected override String GetKeyForItem(RuleExecutionItem item)
        {
            return item.Rule.Name;
        }
    }
}
