using System;

using System.Collections;
using System.Collections.Generic;

using System.Collections.ObjectModel;
using System.Diagnostics.Contracts;

using Ralsavel.ObjectModel;

using Ralsavel.Core.SourceCode.Generators;

namespace Ralsavel.Core.Models.Definitions
{
    /// <summary>
    /// Построитель определений типов.
    /// </summary>
    public sealed class DefinitionBuilder
    {
        /// <summary>
        /// These constants are the pieces the definition strings are assembled from and the helpers
        /// below strip off.
        /// </summary>
        public const string DotSeparator = ".";
        public const string MethodInvokePostfix = "();";
        public const string MethodInvokePostfixWithoutSemicolon = "()";
        /// <summary>
        /// The prefix that RemoveGlobalNamespacePrefix removes; it is eight characters, so
        /// stripping "global::System" leaves "System".
        /// </summary>
        public const string GlobalNamespacePrefix = "global::";

        private Ralsavel.ObjectModel.ObjectCollection<String> namespaces;
        /// <summary> Возвращает пространства имён, определяющие тип. </summary>
        public IList<String> Namespaces {
            get { return namespaces; }
        }

        /// <summary> Возвращает или задаёт имя типа. </summary>
        public string TypeName { get; set; }

        /// <summary> Возвращает или задаёт имя метода. </summary>
        public string MethodName { get; set; }

        /// <summary> Создаёт объект класса <see cref="DefinitionBuilder"/>. </summary>
        public DefinitionBuilder() {
        }

        /// <summary>
        /// These checked getters are where the builder's user-set values are validated before a
        /// definition is built.
        /// </summary>
        private String getCheckedTypeName() => default(String);

        private String getCheckedMethodName() => default(String);

        private ReadOnlyCollection<String> getCheckedNamespaces() => default(ReadOnlyCollection<String>);

        /// <summary>  Создаёт строковое определение метода из его имени и его пространств имён. </summary>
        /// <param name="methodName"> Имя метода. Не может быть пустым. </param>
        /// <param name="namespaces"> Последовательность имён пространств имён. </param>
        /// <returns> Строковое определение метода. </returns>
        /// <exception xref="ArgumentNullException">
        /// methodName равен null.
        /// -или-
        /// namespaces равен null.
        /// </exception>
        private static String getMethodDefinitionString(String typeName, String methodName, IEnumerable<String> namespaces) {
            // Type name is required here, although MethodDefinition.TypeName is documented as
            // possibly empty.
            Contract.Requires(typeName != null);
            Contract.Requires(methodName != null);
            Contract.Requires(namespaces != null);

            return default(String);
        }

        /// <summary> Создаёт строковое определение типа из его имени и его пространств имён. </summary>
        /// <param name="typeName"> Имя типа. </param>
        /// <param name="namespaces"> Последовательность имён пространств имён. </param>
        /// <returns> Строковое определение типа. </returns>
        /// <exception cref="ArgumentNullException"> typeName равен null. -или- namespaces равен null. </exception>
        private static String getTypeDefinitionString(String typeName, IEnumerable<String> namespaces) {
            Contract.Requires(typeName != null);
            Contract.Requires(namespaces != null);

            return default(String);
        }

        /// <summary> Создаёт строковое определение пространств имён. </summary>
        /// <param name="namespaces"> Последовательность имён пространств имён. </param>
        /// <returns> Строковое определение пространств имён. </returns>
        /// <exception cref="ArgumentNullException"> namespaces равен null. </exception>
        private static String getNamespaceDefinitionString(IEnumerable<String> namespaces) {
            Contract.Requires(namespaces != null);

            return default(String);
        }

        #region Методы

        /// <summary>
        /// Создаёт определение метода из задаваемых пользователем его имени и пространств имён.
        /// </summary>
        /// <returns>Определение метода.</returns>
        public MethodDefinition BuildMethodDefinition() {
            // Uses TypeName, MethodName and Namespaces as currently set, so set them all before
            // calling.
            return default(MethodDefinition);
        }

        /// <summary>
        /// Создаёт определение типа из задаваемых пользователем его имени и пространств имён.
        /// </summary>
        /// <returns>Определение типа.</returns>
        public TypeDefinition BuildTypeDefinition() {
            return default(TypeDefinition);
        }

        /// <summary>
        /// Создаёт определение пространства имён из задаваемых пользователем его имени и пространств имён.
        /// </summary>
        /// <returns>Определение пространства имён.</returns>
        public NamespaceDefinition BuildNamespaceDefinition() {
            return default(NamespaceDefinition);
        }

        /// <summary>
        /// Заменяет префикс "global::" в заданной строке на пустую строку.
        /// Если префикс "global::" отсутствует, возвращает строку в исходном виде.
        /// </summary>
        /// <param name="str">Строка, из которой необходимо удалить префикс.
        /// Значение не может быть пустой ссылкой (<see langword="null"/>).</param>
        /// <returns>Заданная строка с удалённым префиксом "global::" (если он присутствовал).</returns>
        public static String RemoveGlobalNamespacePrefix(String str) {
            // An empty string is allowed; only null is rejected.
            Contract.Requires<ArgumentNullException>(str != null);

            return default(String);
        }

        /// <summary>
        /// Заменяет постфикс "()" в имени метода в заданной строке на пустую строку.
        /// Если постфикс "()" отсутствует, возвращает строку в исходном виде.
        /// </summary>
        /// <param name="str">Строка, из которой необходимо удалить постфикс.
        /// Значение не может быть пустой ссылкой (<see langword="null"/>).</param>
        /// <returns>Заданная строка с удалённым постфиксом "()" (если он присутствовал).</returns>
        public static String RemoveMethodInvokePostfix(String str) {
            // Removes "()" as the method-invoke postfix; the semicolon form "();" is a separate
            // constant.
            Contract.Requires<ArgumentNullException>(str != null);

            return default(String);
        }
        #endregion Методы
    }
}
