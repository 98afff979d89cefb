/*
 * Collection of variables with bulk operations: filtering by whether a value is known, and
 * updating, initializing or completing every variable while holding the SyncRoot lock. GetKnown
 * picks sequential or parallel filtering based on its flag.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using Ralsavel.Shell.Console;
using Ralsavel.Shell.Inference;

namespace Ralsavel.Shell
{
    public sealed class VariableCollection : KnowledgeCollection<Variable>
    {
        public IEnumerable<Variable> GetKnown(bool useSingleThreading, bool isKnown = true)
        {
            Contract.Ensures(object.ReferenceEquals(Contract.Result<IEnumerable<Variable>>(), null) ||
                !useSingleThreading && Contract.Result<IEnumerable<Variable>>() is System.Linq.ParallelQuery<Variable> ||
                useSingleThreading && (Contract.Result<IEnumerable<Variable>>() is Variable[] || Contract.Result<IEnumerable<Variable>>() is List<Variable>));
            Contract.Ensures(this.Count == 0 || Contract.Result<IEnumerable<Variable>>() != null);
            Contract.Ensures(Contract.ForAll(Contract.Result<IEnumerable<Variable>>(), item => item != null));
            Contract.Ensures(Contract.ForAll(Contract.Result<IEnumerable<Variable>>(), item => item.Value.IsKnown() == isKnown));

            // An empty collection yields null rather than an empty sequence, so callers must check
            // for null.
            if (this.Count == 0)
            {
                return null;
            }

            // Passing isKnown = false inverts the filter and returns the variables whose value is
            // not known.
            Func<Variable, bool> predicate = variable => variable.Value.IsKnown() == isKnown;

            // The single-threaded path filters right away and returns an array. The parallel path
            // returns a lazy PLINQ query that runs when enumerated, without the lock and without
            // order preservation.
            if (useSingleThreading)
            {
                return this.Where(predicate).ToArray();
            }
            else
            {
                return this.AsParallel().Where(predicate);
            }
        }



        /// <summary>
        /// Calls Update on each variable in collection order while holding the lock.
        /// </summary>
        public void Update()
        {
            lock (this.SyncRoot)
            {
                foreach (var variable in this)
                {
                    variable.Update();
                }
            }
        }



        public void InitializationStatement()
        {
            lock (this.SyncRoot)
            {
                // Same per-variable order as the rule and meta-rule collections: initialization
                // first, then console condition setup.
                foreach (var variable in this)
                {
                    // Per variable: initialization, then console condition setup, both under the
                    // lock; completion is left to CompletionStatement.
                    variable.InitializationStatement();
                    variable.ConsoleOptionsMap.ConditionInitializationStatement();
                }
            }
        }

        public void CompletionStatement()
        {
            lock (this.SyncRoot)
            {
                foreach (var variable in this)
                {
                    variable.CompletionStatement();
                }
            }
        }
    }
}
