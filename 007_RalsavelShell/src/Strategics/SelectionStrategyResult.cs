using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;

namespace Ralsavel.Shell.Strategics
{
    /// <summary>This class provides generalized parameters of a selection strategy.</summary>
    public sealed class SelectionStrategyResult
    {
        /// <summary>Gets a sign of successful selection.</summary>
        public Boolean IsSuccess { get; private set; }

        /// <summary>Gets a collection of executed rule items.</summary>
        public RuleExecutionCollection ExecutedRules { get; private set; }

        /// <summary>Creates an instance of a selection strategy parameters on the base items of executed 
        /// rules and a sign of successful selection.</summary>
        /// <param name="executedRules">An enumeration of executed rule items.</param>
        /// <param name="isSuccess">A sign of successful selection.</param>
        public SelectionStrategyResult(IEnumerable<RuleExecutionItem> executedRules = null, Boolean isSuccess = false)
        {
            // ExecutedRules is never null; a null argument leaves it empty.
            Contract.Ensures(ExecutedRules != null);
            ExecutedRules = new RuleExecutionCollection();
            if (executedRules != null)
                ExecutedRules.AddRange(executedRules);
            IsSuccess = isSuccess;
        }
    }
}
