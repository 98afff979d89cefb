using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Security;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using Ralsavel.Core.Models;
using Ralsavel.Core.Models.Definitions;

namespace Ralsavel.Core.Models.Definitions
{
    /// <summary>
    /// Абстрактный класс-база для строк определений модели.
    /// </summary>
    [Serializable]
    public abstract class DefinitionBase
    {
        #region Информация


        /// <summary>
        /// Получает массив пространств имён для классов модели.
        /// </summary>
        public ReadOnlyCollection<string> Namespaces { get{return namespaces;} }

        /// <summary>
        /// Возвращает строку определения.
        /// </summary>
        public string DefinitionString { get{return definitionString;} }


        #endregion

        #region Добавление пространств имён


        /// <summary>
        /// Добавляет пространства имён к конструктору строк определений модели.
        /// </summary>
        /// <param name="definitionBuilder">Конструктор строк определений модели.</param>
        /// <param name="namespaces">Перечисление с пространствами имён, которое необходимо добавить.</param>
        protected internal static void AddNamespaces(DefinitionBuilder definitionBuilder, IEnumerable<string> namespaces)
        {
            // Only the builder is required to be non-null; the contract places no condition on the
            // namespaces sequence.
            Contract.Requires(definitionBuilder != null);

            // A null sequence adds nothing: the definition then has no namespace part.
            if (namespaces != null)
            {
                foreach (string namespaceName in namespaces)
                {
                    definitionBuilder.Namespaces.Add(namespaceName);
                }
            }
        }


        #endregion

        #region Конструктор для производных классов


        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="DefinitionBase" />.
        /// </summary>
        /// <param name="namespaces">Список пространств для классов модели.</param>
        /// <param name="definitionString">Значение строки определения.</param>
        protected internal DefinitionBase(ReadOnlyCollection<string> namespaces, string definitionString)
        {
            // Both arguments are required non-null, so derived classes must pass an empty
            // collection or string rather than null.
            Contract.Requires(namespaces != null);
            Contract.Requires(definitionString != null);

            this.namespaces = namespaces;
            this.definitionString = definitionString;
        }


        #endregion

        #region Перегрузка методов


        /// <summary>
        /// Создает строку, представляющую текущий объект.
        /// </summary>
        /// <returns>Строка, представляющая текущий объект.</returns>
        public override string ToString()
        {
            return definitionString;
        }


        /// <summary>
        /// Поле только для чтения, в котором хранятся пространства имён.
        /// </summary>
        readonly ReadOnlyCollection<string> namespaces;

        /// <summary>
        /// Поле только для чтения, в котором хранится значение определения.
        /// </summary>
        readonly string definitionString;


        #endregion
    }
}
