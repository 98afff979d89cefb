using System.Diagnostics.Contracts;
using Ralsavel.Shell.Console;
using Ralsavel.Shell.History;
using Ralsavel.Shell.Inference;
using Ralsavel.Shell.Transactions;

namespace Ralsavel.Shell
{
    /// <summary>
    /// Rules processed under the collection's lock during bulk statements.
    /// </summary>
    public sealed class RuleCollection : KnowledgeCollection<Rule>
    {
        public void InitializationStatement()
        {
            lock (this.SyncRoot)
            {
                foreach (var rule in this)
                {
                    // Initialization and console condition setup run per rule in this order under
                    // the lock; completion is left to CompletionStatement.
                    rule.InitializationStatement();
                    rule.ConsoleOptionsMap.ConditionInitializationStatement();
                }
            }
        }

        public void CompletionStatement()
        {
            lock (this.SyncRoot)
            {
                foreach (var rule in this)
                {
                    rule.CompletionStatement();
                }
            }
        }
    }
}
