/*
 * Runs lifecycle statements over the meta-rules in collection order while holding the collection's
 * SyncRoot lock. Both methods walk all members inside that lock, so other locked changes to the
 * collection wait until the walk ends.
 */
using System.Diagnostics.Contracts;
using Ralsavel.Shell.Console;
using Ralsavel.Shell.History;
using Ralsavel.Shell.Inference;
using Ralsavel.Shell.Transactions;

namespace Ralsavel.Shell
{
    public sealed class MetaRuleCollection : KnowledgeCollection<MetaRule>
    {
        public void InitializationStatement()
        {
            lock (this.SyncRoot)
            {
                foreach (var metaRule in this)
                {
                    // Each meta-rule's own initialization runs before its console options map sets
                    // up condition initialization.
                    metaRule.InitializationStatement();
                    metaRule.ConsoleOptionsMap.ConditionInitializationStatement();
                    metaRule.CompletionStatement();
                }
            }
        }

        public void CompletionStatement()
        {
            lock (this.SyncRoot)
            {
                foreach (var metaRule in this)
                {
                    metaRule.CompletionStatement();
                }
            }
        }
    }
}
