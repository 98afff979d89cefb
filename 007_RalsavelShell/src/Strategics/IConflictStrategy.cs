/*
 * Conflict strategy contract: a metadata comparer used for ordering rules, and a setup call over a
 * sequence of rules.
 */
using System.Collections.Generic;
using Ralsavel.ObjectModel;
using Ralsavel.Shell.Metadata;

namespace Ralsavel.Shell.Strategics
{
    public interface IConflictStrategy : IStrategy
    {
        MetadataComparer<Rule> RuleComparer { get; }

        void SetupRules(IEnumerable<Rule> items);
    }
}
