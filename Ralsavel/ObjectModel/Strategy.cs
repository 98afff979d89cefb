namespace Ralsavel.ObjectModel
{
    using Ralsavel.Shared.Rules;
    using System;

    /// <summary>
    /// Represent the base class of strategies that have a single purpose and can be used individually or placed in a static collection.
    /// </summary>
    [Serializable()]
    public abstract class Strategy : IStrategy
    {
        #region Create methods

        /// <summary>
        /// Initializes a new instance of the <see cref="Strategy"/> class.
        /// </summary>
        /// <param name="name">The name of an instance that represent a strategy.</param>
        protected Strategy(string name)
        {
            // The name is validated before it is stored, so an invalid name leaves no instance.
            // Name is assigned only here, which keeps a strategy's key in StrategyCollection
            // fixed.
            StrategyRules.ValidateName(name);
            Name = name;
        }

        #endregion

        #region IStrategy members

        /// <summary>
        /// Gets the name that ensures that the strategy is compatible with the collection filter.
        /// </summary>
        /// <returns>
        /// The equivalent name of the strategy.
        /// </returns>
        public string Name { get; private set; }

        #endregion
    }
}
