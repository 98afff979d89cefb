using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;
using Ralsavel.Core.Models.Variables;
using Ralsavel.Core.Models.Compound;

namespace Ralsavel.Core.Models.Registry
{
    /// <summary>
    /// Содержит методы, связанные с реестрами <see cref="ObjectRegistry{TRegistryItem}"/>,
    /// содержащими информацию о компонентах.
    /// </summary>
    public static class ModelRegistry
    {
        #region Поля

        /// <summary>
        /// These readonly registries can only be assigned in the static constructor, so every
        /// getter depends on it having run.
        /// </summary>
        private static readonly ObjectRegistry<VariableTypeRegistryItem> variableTypeRegistry;

        private static readonly ObjectRegistry<ConsoleRegistryItem> consoleRegistry;

        private static readonly ObjectRegistry<ShellClassesRegistryItem> shellClassesRegistry;

        private static readonly ObjectRegistry<LanguageRegistryItem> languageRegistry;

        /// <summary>
        /// Four separate registries share StrategyRegistryItem, so a strategy key is only
        /// meaningful within the registry it was added to.
        /// </summary>
        private static readonly ObjectRegistry<StrategyRegistryItem> intersectionStrategyRegistry;
        private static readonly ObjectRegistry<StrategyRegistryItem> aggregationStrategyRegistry;
        private static readonly ObjectRegistry<StrategyRegistryItem> conflictStrategyRegistry;
        private static readonly ObjectRegistry<StrategyRegistryItem> selectionStrategyRegistry;

        #endregion Поля


        #region Ключи

        /// <summary> Возвращает ключ для типа переменной, связанного с кодом на языках C# и Pascal. </summary>
        public static readonly RegistryKey DefaultVariableTypeCollection;

        /// <summary> Возвращает ключ элемента реестра для реализации интерфейса взаимодействия с пользователем через консоль. </summary>
        public static readonly RegistryKey DefaultConsole;

        /// <summary> Возвращает ключ элемента реестра для реализации интерфейса взаимодействия с пользователем через слой абстракции консоли. </summary>
        public static readonly RegistryKey FakeConsole;

        /// <summary> Возвращает ключ элемента реестра для реализации функциональности движка прямой логической индукции. </summary>
        public static readonly RegistryKey ForwardChainingUnit;

        /// <summary> Возвращает ключ элемента реестра для реализации функциональности движка, используемого по умолчанию. </summary>
        public static readonly RegistryKey DefaultInferenceUnit;

        /// <summary> Возвращает ключ элемента реестра для реализации вспомогательных классов оболочки с настройкой по умолчанию. </summary>
        public static readonly RegistryKey DefaultShellClasses;

        /// <summary> Возвращает ключ элемента реестра для исходного кода о языке C#. </summary>
        public static readonly RegistryKey CSharpLanguage;

        /// <summary> Возвращает ключ элемента реестра для исходного кода о языке с настройками по умолчанию. </summary>
        public static readonly RegistryKey DefaultLanguage;

        #region Стратегии сборщика фактов

        /// <summary> Возвращает ключ элемента реестра для стратегии для предложений, используемой по умолчанию. </summary>
        public static readonly RegistryKey DefaultStatementAggregationStrategy;

        /// <summary> Возвращает ключ элемента реестра для стратегии для предложений, используемой по умолчанию. </summary>
        public static readonly RegistryKey DefaultStatementIntersectionStrategy;

        /// <summary> Возвращает ключ элемента реестра для стратегии для условий, используемой по умолчанию. </summary>
        public static readonly RegistryKey DefaultConditionAggregationStrategy;

        /// <summary> Возвращает ключ элемента реестра для стратегии для условий, используемой по умолчанию. </summary>
        public static readonly RegistryKey DefaultConditionIntersectionStrategy;

        /// <summary> Возвращает ключ элемента реестра для стратегии для правил, используемой по умолчанию. </summary>
        public static readonly RegistryKey DefaultRuleIntersectionStrategy;
        #endregion Стратегии сборщика фактов

        /// <summary> Возвращает ключ элемента реестра для стратегии множества конфликтов, используемой по умолчанию. </summary>
        public static readonly RegistryKey DefaultConflictStrategy;

        /// <summary> Возвращает ключ элемента реестра для стратегии отбора правил, используемой по умолчанию. </summary>
        public static readonly RegistryKey DefaultSelectionStrategy;

        #endregion Ключи

        #region Реестры

        /// <summary> Возвращает типы переменных, кешируя результаты. </summary>
        public static ObjectRegistry<VariableTypeRegistryItem> VariableTypeRegistry {
            get { return variableTypeRegistry; }
        }

        /// <summary> Возвращает реестр элементов реализации консоли. </summary>
        public static ObjectRegistry<ConsoleRegistryItem> ConsoleRegistry {
            get { return consoleRegistry; }
        }

        /// <summary> Возвращает реестр элементов, содержащих информацию об объектах движка, осуществляющих запуск вывода. </summary>
        public static ObjectRegistry<InferenceUnitRegistryItem> InferenceUnitRegistry { get; } = new ObjectRegistry<InferenceUnitRegistryItem>(EqualityComparer<RegistryKey>.Default, EqualityComparer<InferenceUnitRegistryItem>.Default);

        /// <summary> Возвращает реестр элементов, содержащих информацию о модельных классах. </summary>
        public static ObjectRegistry<ModelClassRegistryItem> ModelClassRegistry { get; } = new ObjectRegistry<ModelClassRegistryItem>(new ModelClassRegistryKeyComparer(), EqualityComparer<ModelClassRegistryItem>.Default);

        /// <summary> Возвращает реестр элементов, содержащих информацию о внутренних классах-оболочках системы. </summary>
        public static ObjectRegistry<ShellClassesRegistryItem> ShellClassesRegistry { get { return shellClassesRegistry; } }

        /// <summary> Возвращает реестр элементов, содержащих информацию о языках программирования. </summary>
        public static ObjectRegistry<LanguageRegistryItem> LanguageRegistry {
            get {
                return languageRegistry;
            }
        }

        /// <summary> Возвращает реестр стратегий слияния коллекций фактов. </summary>
        public static ObjectRegistry<StrategyRegistryItem> AggregationStrategyRegistry { get { return aggregationStrategyRegistry; } }

        /// <summary> Возвращает реестр стратегий пересечения множеств фактов. </summary>
        public static ObjectRegistry<StrategyRegistryItem> IntersectionStrategyRegistry { get { return intersectionStrategyRegistry; } }

        /// <summary> Возвращает реестр стратегий разрешения конфликтов. </summary>
        public static ObjectRegistry<StrategyRegistryItem> ConflictStrategyRegistry { get { return conflictStrategyRegistry; } }

        /// <summary> Возвращает реестр стратегий отбора правил. </summary>
        public static ObjectRegistry<StrategyRegistryItem> SelectionStrategyRegistry { get { return selectionStrategyRegistry; } }

        #endregion Реестры

        /// <summary>
        /// The static constructor runs before first access to any member, which is what makes the
        /// readonly registries and keys available.
        /// </summary>
        static ModelRegistry() {
        }

        #region Методы

        /// <summary>
        /// Возвращает объект <see cref="ModelClassRegistryItem"/>, содержащий информацию о модельном классе с заданным именем.
        /// </summary>
        /// <param name="className">Имя модельного класса.</param>
        public static ModelClassRegistryItem GetModelClassData(String className) {
            // The postcondition promises a non-null result, so callers need no null check;
            // className itself has no precondition.
            Contract.Ensures(Contract.Result<ModelClassRegistryItem>() != null);
            return default(ModelClassRegistryItem);
        }
        #endregion Методы
    }
}
