/*
 * Defines conflict strategies, which order a rule set's rules by a priority stored in rule
 * metadata. A ConflictStrategy builds a KnowledgePriorityComparer over a metadata name. Subclasses
 * implement setupRules to compute each rule's priority and store it through SetPriority, and
 * GetPriority reads it back through the same comparer's value extractor.
 */
using System;
using System.Collections.Generic;

using Ralsavel.ObjectModel;
using Ralsavel.Shell.Metadata;

namespace Ralsavel.Shell.Strategics
{
    public interface IConflictStrategy : IStrategy
    {
        RuleSet RuleSet { get; }
        void SetupRules(IEnumerable<Rule> items);
        MetadataComparer<Rule> RuleComparer { get; }
        string MetadataName { get; }
    }

    public abstract class ConflictStrategy
        : Strategy, IConflictStrategy
    {
        public string MetadataName { get; private set; }
        public RuleSet RuleSet { get; private set; }
        protected ConflictStrategy(RuleSet ruleSet, string name, string metadataName, bool isShellVariable = true)
            : base(name)
        {
            if (ReferenceEquals(ruleSet, null))
                throw new ArgumentNullException("ruleSet");
            if (ReferenceEquals(metadataName, null))
                throw new ArgumentNullException("metadataName");
            RuleSet = ruleSet;
            // The comparer uses the full name, which is the shell-metadata form when
            // isShellVariable is true. MetadataName, however, keeps the short name that was passed
            // in.
            var fullMetadataName = isShellVariable ? Knowledge.GetShellMetadata(metadataName) : metadataName;
            MetadataName = metadataName;
            RuleComparer = new KnowledgePriorityComparer<Rule>(fullMetadataName);
        }

        public MetadataComparer<Rule> RuleComparer { get; private set; }

        protected abstract void setupRules(IEnumerable<Rule> items);
        public void SetupRules(IEnumerable<Rule> items)
        {
            if (ReferenceEquals(items, null))
                throw new ArgumentNullException("items");
            // Null is rejected here, so setupRules implementations can assume a non-null sequence.
            setupRules(items);
        }

        protected void SetPriority(Rule item, long priority)
        {
            RuleComparer.ValueExtractor.SetValue(item, priority);
        }
        protected long GetPriority(Rule item)
        {
            // The stored value is unboxed as long. SetPriority stores a long, so the round trip
            // works, but a value boxed as another numeric type would throw InvalidCastException.
            return (long)RuleComparer.ValueExtractor.GetValue(item);
        }
    }
}
