using Ralsavel.Core.Models.Definitions;
using System;
using System.Diagnostics.Contracts;
using System.Collections.Generic;

namespace Ralsavel.Core.Models.Definitions
{
    /// <summary>
    /// Класс, представляющий определение пространств имён для классов модели.
    /// </summary>
    [Serializable]
    public sealed partial class NamespaceDefinition : DefinitionBase
    {

        #region Создание


        /// <summary>
        /// Создает новое определение пространств имён.
        /// </summary>
        /// <param name="namespaces">Пространства имен.</param>
        /// <returns>Новое определение пространств имён.</returns>
        public static NamespaceDefinition Create(IEnumerable<string> namespaces)
        {
            // The contract throws ArgumentNullException for a null sequence, whereas the base
            // class contracts use the plain Requires form.
            Contract.Requires<ArgumentNullException>(
                namespaces != null
            );

            // Both Create and Parse return the default value, so callers receive null.
            return default(NamespaceDefinition);
        }


        /// <summary>
        /// Преобразует строки в объект <see cref="NamespaceDefinition" />.
        /// </summary>
        /// <param name="namespaceString">Строка, содержащая массив пространств имен.</param>
        /// <returns>Результирующий экземпляр <see cref="NamespaceDefinition" />.</returns>
        public static NamespaceDefinition Parse(string namespaceString)
        {
            // Only the string reference is checked; an empty string is not rejected by the
            // contract.
            Contract.Requires<ArgumentNullException>(
                namespaceString != null
            );

            return default(NamespaceDefinition);
        }


        #endregion
    }
}
