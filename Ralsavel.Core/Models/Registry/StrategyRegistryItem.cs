/*
 * Registry entry pairing a RegistryKey, passed to the base class, with a strategy name.
 */
namespace Ralsavel.Core.Models.Registry
{
    using Ralsavel.ObjectModel;
    using Ralsavel.Shared.Rules;

    public sealed class StrategyRegistryItem : ObjectRegistryItem
    {
        private readonly string strategyName;

        public string StrategyName
        {
            get
            {
                return this.strategyName;
            }
        }

        public StrategyRegistryItem(RegistryKey key, string strategyName)
            :
            base(key)
        {
            // StrategyRules.ValidateName sees the name before it is stored. The field is readonly,
            // so no later assignment can bypass that call.
            StrategyRules.ValidateName(strategyName);
            this.strategyName = strategyName;
        }
    }
}
