using System;
using System.Diagnostics.Contracts;

using Ralsavel.ObjectModel;
using Ralsavel.Shared.Rules;

namespace Ralsavel.Core.Models.Registry
{
    /// <summary> Представляет сведения об элементе реестра, содержащих информацию о реализации стратегии. </summary>
    public sealed class StrategyRegistryItem : ObjectRegistryItem
    {
        private readonly String strategyName;
        /// <summary> Возвращает имя стратегии, по которому она идентифицируется в реестре. </summary>
        public String StrategyName
        {
            get { return strategyName; }
        }

        /// <summary>
        /// Создаёт объект класса <see cref="StrategyRegistryItem"/>.
        /// </summary>
        /// <param name="key">Ключ объекта реестра.</param>
        /// <param name="strategyName">Имя реализации стратегии. Не может быть пустым.</param>
        public StrategyRegistryItem(RegistryKey key, String strategyName) : base(key) {
            // Validity is decided by StrategyRules.NameIsValid, so the accepted names follow that
            // rule, not a local check.
            Contract.Requires(StrategyRules.NameIsValid(strategyName));
            this.strategyName = strategyName;
        }
    }
}
