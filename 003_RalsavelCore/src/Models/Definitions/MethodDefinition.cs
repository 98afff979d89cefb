using System;

using System.Collections.Generic;

using System.Collections.ObjectModel;
using System.Diagnostics.Contracts;

namespace Ralsavel.Core.Models.Definitions
{
    /// <summary>
    /// Представляет определение метода.
    /// </summary>
    [Serializable]
    public sealed class MethodDefinition : DefinitionBase
    {
        private readonly String typeName;
        /// <summary>
        /// Возвращает имя типа метода. Может быть пустым.
        /// </summary>
        public String TypeName
        {
            get { return typeName; }
        }

        private readonly String methodName;
        /// <summary>
        /// Возвращает имя метода. Не может быть пустым.
        /// </summary>
        public String MethodName
        {
            get { return methodName; }
        }

        /// <summary>
        /// The type name must be non-null but may be empty, matching the TypeName property comment.
        /// </summary>
        internal MethodDefinition(String typeName, String methodName, ReadOnlyCollection<String> namespaces, String definitionString) : base(namespaces, definitionString) {
            Contract.Requires(typeName != null);
            Contract.Requires(methodName != null);
        }

        /// <summary>
        /// Создаёт определение метода из его имени и его пространств имён.
        /// </summary>
        /// <param name="methodName">Имя метода. Не может быть пустым.</param>
        /// <param name="namespaces">Последовательность имён пространств имён.</param>
        /// <returns>Определение метода.</returns>
        /// <exception cref="ArgumentNullException">methodName равен null.</exception>
        public static MethodDefinition Create(String typeName, String methodName, IEnumerable<String> namespaces = null) {
            return default(MethodDefinition);
        }

        /// <summary>
        /// Null input throws ArgumentNullException; the format of methodString is not checked by a
        /// contract.
        /// </summary>
        public static MethodDefinition Parse(String methodString) {
            Contract.Requires<ArgumentNullException>(methodString != null);

            return default(MethodDefinition);
        }
    }
}
