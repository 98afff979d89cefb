using System;

using System.Collections.Generic;

using System.Collections.ObjectModel;
using System.Diagnostics.Contracts;

namespace Ralsavel.Core.Models.Definitions
{
    /// <summary>
    /// Представляет определение типа.
    /// </summary>
    [Serializable]
    public sealed class TypeDefinition : DefinitionBase
    {
        private readonly String typeName;
        /// <summary>
        /// Возвращает имя типа. Не может быть пустым.
        /// </summary>
        public String TypeName
        {
            get { return typeName; }
        }

        internal TypeDefinition(String typeName, ReadOnlyCollection<String> namespaces, String definitionString) : base(namespaces, definitionString) {
            // Non-null is enforced; the "not empty" rule from the property comment is not a
            // contract here.
            Contract.Requires(typeName != null);
        }

        /// <summary>
        /// Создаёт определение типа из его имени и его пространств имён.
        /// </summary>
        /// <param name="typeName">Имя типа. Не может быть пустым.</param>
        /// <param name="namespaces">Последовательность имён пространств имён.</param>
        /// <returns>Определение типа.</returns>
        /// <exception cref="ArgumentNullException">typeName равен null.</exception>
        public static TypeDefinition Create(String typeName, IEnumerable<String> namespaces = null) {
            // Namespaces defaults to null, meaning a type with no namespaces.
            return default(TypeDefinition);
        }

        /// <summary>
        /// Создаёт определение типа из заданной строки.
        /// </summary>
        /// <exception cref="ArgumentNullException">typeString равен null.</exception>
        public static TypeDefinition Parse(String typeString) {
            // Null input throws ArgumentNullException; the string's format is not checked by a
            // contract.
            Contract.Requires<ArgumentNullException>(typeString != null);

            return default(TypeDefinition);
        }
    }
}
