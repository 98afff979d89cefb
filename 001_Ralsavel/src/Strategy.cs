/*
 * Abstract, serializable base for named strategies implementing IStrategy.
 */
using System;
using System.Diagnostics.Contracts;
using Ralsavel.Shared.Rules;

namespace Ralsavel
    {
    /// <summary>
    /// Abstract strategy.
    /// </summary>
    [Serializable]
    public abstract class Strategy : IStrategy
        {
        #region PROPERTIES

        public string Name { get; private set; }

        #endregion /* PROPERTIES */


        #region CONSTRUCTORS

        protected Strategy(string name)
            {
            // Contract.Requires states a Code Contracts precondition. The call is conditional on
            // the CONTRACTS_FULL symbol, so builds without that symbol skip the check entirely.
            Contract.Requires(StrategyRules.NameIsValid(name));
            }

        #endregion /* CONSTRUCTORS */
        }
    }
