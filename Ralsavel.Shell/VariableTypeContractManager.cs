using System;
using System.Collections.Generic;
using System.Linq;
using Ralsavel.Shared.Rules;

namespace Ralsavel.Shell
{
    /// <summary>
    /// Представляет средство для управления коллекцией ограничений <see cref="VariableTypeContract"/> и его подтипами для заданной коллекции типов <see cref="VariableType"/> или объекта <see cref="VariableTypeCollection"/>.
    /// </summary>
    public sealed class VariableTypeContractManager
    {
        private readonly Dictionary<VariableTypeContractType, VariableTypeContract> items;
        private readonly VariableTypeContract fullContract;
        private readonly VariableTypeContractType[] allContractTypes;

        /// <summary>
        /// Полный контракт для всех типов переменных, который сформирован с учетом контрактов всех типов переменных.
        /// </summary>
        public VariableTypeContract FullContract
        {
            get { return this.fullContract; }
        }

        /// <summary>
        /// Возвращет контракт по типу контракта <paramref name="contractType"/> переменной.
        /// </summary>
        /// <param name="contractType">Тип контракта переменной.</param>
        /// <returns>Контракт переменной.</returns>
        public VariableTypeContract this[VariableTypeContractType contractType]
        {
            get { return this.items[contractType]; }
        }

        /// <summary>
        /// Конструктор принимает элементы с типом контракта для переменных.
        /// </summary>
        /// <param name="items">Коллекция элементов с типом контракта для переменных.</param>
        /// <exception cref="ArgumentNullException">Свойство <paramref name="items"/> не может быть равно null.</exception>
        public VariableTypeContractManager(IEnumerable<VariableTypeContractItem> items)
        {
            if (ReferenceEquals(items, null))
                throw new ArgumentNullException("items");

            // Types keep the order of Enum.GetValues, and GetFirstContractType relies on that
            // order.
            this.allContractTypes =
                (from itemValue in Enum.GetValues(typeof(VariableTypeContractType)).Cast<int>()
                 select (VariableTypeContractType)Enum.ToObject(typeof(VariableTypeContractType), itemValue)).ToArray();

            // A None entry is added for every contract type, so every defined type has a key and
            // each group is non-empty for Aggregate. Example: items (T, A) and (T, B) give
            // this.items[T] = None | A | B.
            this.items =
                (from item in this.allContractTypes.Select(contractType => new VariableTypeContractItem(VariableTypeContract.None, contractType)).Concat(items)
                 group item.Contract by item.ContractType into itemGrouping
                 select itemGrouping).ToDictionary(itemGrouping => itemGrouping.Key, itemGrouping => itemGrouping.Aggregate((item1, item2) => item1 | item2));

            // The extra None keeps Aggregate from throwing when items is empty.
            this.fullContract = items.Select(item => item.Contract).Concat(Enumerable.Repeat(VariableTypeContract.None, 1)).Aggregate((item1, item2) => item1 | item2);
        }

        /// <summary>
        /// Возвращает первый попавшийся элемент в качестве типа контракта <see cref="VariableTypeContractType"/>, который подходит указанному контракту <paramref name="contract"/>.
        /// </summary>
        /// <param name="contract">Контракт, для которого требуется найти любой встречающийся тип контракта переменной.</param>
        /// <returns>Первый попавшийся тип контркта, который подходит для указанного контракта <paramref name="contract"/>, или значение null, если подходящий контракт не был найден.</returns>
        public VariableTypeContractType? GetFirstContractType(VariableTypeContract contract)
        {
            foreach (VariableTypeContractType contractType in this.allContractTypes)
            {
                // Any shared flag counts as a match. The first type in enum order wins, and null
                // is returned if none match.
                Boolean intersect = (this.items[contractType] & contract) != 0;

                if (intersect)
                {
                    return contractType;
                }
            }

            return null;
        }
    }
}
