using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Ralsavel.Core.Models.Definitions;
using Ralsavel.Shared.Rules;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.Models.Registry
{
    /// <summary>
    /// Представляет элемент реестра, который описывает тип переменной.
    /// </summary>
    public sealed class VariableTypeRegistryItem : ObjectRegistryItem
    {
        private readonly MethodDefinition factoryDefinition;
        private readonly ReadOnlyCollection<string> allowedTypeNames;

        /// <summary>
        /// Получает фабричное определение обработчика типа переменной.
        /// </summary>
        public MethodDefinition FactoryDefinition { get { return factoryDefinition; } }

        /// <summary>
        /// Получает коллекцию имен допустимых типов этого обработчика в пространстве программы.
        /// </summary>
        public ReadOnlyCollection<string> AllowedTypeNames { get { return allowedTypeNames; } }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="VariableTypeRegistryItem"/>.
        /// </summary>
        /// <param name="key">Ключ элемента для хранения в реестре.</param>
        /// <param name="factoryDefinition">Фабричное определение обработчика.</param>
        /// <param name="allowedTypeNames">Коллекция имен допустимых типов обработчика в пространстве программы.</param>
        public VariableTypeRegistryItem(RegistryKey key, MethodDefinition factoryDefinition, IEnumerable<string> allowedTypeNames)
            : base(key)
        {
            if (factoryDefinition == null) { throw new ArgumentNullException("factoryDefinition"); }
            if (allowedTypeNames == null) { throw new ArgumentNullException("allowedTypeNames"); }
            // At least one allowed type is required; an empty list would make IsAllowed always
            // return false.
            if (!allowedTypeNames.Any()) { throw new ArgumentException("Коллекция допустимых типов в реестре объектов должна содержать хотя бы один элемент.", "allowedTypeNames"); }

            // Every name is validated before any field is set, so an invalid name leaves no
            // half-built instance.
            foreach (string allowedTypeName in allowedTypeNames) {
                VariableTypeRules.ValidateName(allowedTypeName);
            }

            this.factoryDefinition = factoryDefinition;
            // ToList takes a snapshot, so later changes to the caller's collection do not affect
            // the allowed names, and a lazy sequence is enumerated once more here.
            this.allowedTypeNames = allowedTypeNames.ToList().AsReadOnly();
        }

        /// <summary>
        /// Возвращает значение, определяющее, является ли данный тип допустимым для обработчика.
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="variableType"/> имеет значение <c>null</c>.</exception>
        public bool IsAllowed(string variableType)
        {
            if (variableType == null) { throw new ArgumentNullException("variableType"); }
            // The lookup is exact and case-sensitive.
            return AllowedTypeNames.Contains(variableType);
        }
    }
}
