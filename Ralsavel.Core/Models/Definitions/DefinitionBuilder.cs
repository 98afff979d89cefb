using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ObjectModelRules = Ralsavel.Core.Models.ModelRules;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.Models.Definitions
{
  /// <summary>
  /// Выполняет разбор свойств и методов типового элемента.
  /// </summary>
  public sealed class DefinitionBuilder
	{
    /// <summary>
    /// Определитель вложенности.
    /// </summary>
    public const string DotSeparator = ".";

    /// <summary>
    /// Обобщенный постфикс вызова метода.
    /// </summary>
    public const string MethodInvokePostfix = "();";

    /// <summary>
    /// Обобщенный постфикс вызова метода без точки с запятой.
    /// </summary>
    public const string MethodInvokePostfixWithoutSemicolon = "()";

    /// <summary>
    /// Префикс, обозначающий пространство имен для использование в любом случае,
    /// т.е. даже в том случае, когда существует менее точное совпадение в действующем
    /// пространстве имен.
    /// </summary>
    public const string GlobalNamespacePrefix = "global::";

    private string getCheckedTypeName()
    {
      // Type and method names are checked as template names, which may allow generic syntax that
      // namespace parts do not.
      return ObjectModelRules.GetCheckedIdString(TypeName, Core.SourceCode.Generators.CodeNameType.TemplateName);
    }

    private string getCheckedMethodName()
    {
      return ObjectModelRules.GetCheckedIdString(MethodName, Core.SourceCode.Generators.CodeNameType.TemplateName);
    }

    private ReadOnlyCollection<string> getCheckedNamespaces()
    {
      // Each namespace part is checked on its own, and the result is a read-only snapshot, so
      // later changes to Namespaces do not affect built definitions.
      return Namespaces.Select(namespaceName => ObjectModelRules.GetCheckedIdString(namespaceName, Core.SourceCode.Generators.CodeNameType.Default)).ToList().AsReadOnly();
    }

    private static string getMethodDefinitionString(string typeName, string methodName, IEnumerable<string> namespaces)
    {
      // For example namespaces A and B, type T, method M give global::A.B.T.M(); with no
      // namespaces, global::T.M().
      DefinitionStringBuilder stringBuilder = new DefinitionStringBuilder();
      stringBuilder.AppendGlobalPrefix();
      stringBuilder.AppendNamespacesAndDot(namespaces);
      stringBuilder.AppendString(typeName);
      stringBuilder.AppendDot();
      stringBuilder.AppendString(methodName);
      stringBuilder.AppendMethodInvoke();
      return stringBuilder.ToString();
    }

    private static string getTypeDefinitionString(string typeName, IEnumerable<string> namespaces)
    {
      // For example namespaces A and B with type T gives global::A.B.T.
      DefinitionStringBuilder stringBuilder = new DefinitionStringBuilder();
      stringBuilder.AppendGlobalPrefix();
      stringBuilder.AppendNamespacesAndDot(namespaces);
      stringBuilder.AppendString(typeName);
      return stringBuilder.ToString();
    }

    private static string getNamespaceDefinitionString(IEnumerable<string> namespaces)
    {
      // No global prefix here, so A and B give A.B.
      DefinitionStringBuilder stringBuilder = new DefinitionStringBuilder();
      stringBuilder.AppendNamespaces(namespaces);
      return stringBuilder.ToString();
    }


    /// <summary>
    /// Возвращает список пространств имен типового элемента.
    /// </summary>
    public IList<string> Namespaces
    {
      get { return namespaces; }
    }

    /// <summary>
    /// Возвращает или задает имя типового элемента.
    /// </summary>
    public string TypeName { get; set; }

    /// <summary>
    /// Возвращает или задает имя метода типового элемента.
    /// </summary>
    public string MethodName { get; set; }


    /// <summary>
    /// The list is created here and never replaced, so Namespaces is never null.
    /// </summary>
    ObjectCollection<string> namespaces = new ObjectCollection<string>();


    /// <summary>
    /// Инициализирует новый экземпляр класса <see cref="DefinitionBuilder"/>.
    /// </summary>
    public DefinitionBuilder()
    {
    }


    /// <summary>
    /// Создает <see cref="MethodDefinition"/> на основе свойств объекта <see cref="DefinitionBuilder"/>.
    /// </summary>
    /// <returns>Созданный <see cref="MethodDefinition"/>.</returns>
    public MethodDefinition BuildMethodDefinition()
    {
      // The type, method and namespaces are checked before building; an invalid identifier fails
      // here and no definition is created.
      string typeName = getCheckedTypeName();
      string methodName = getCheckedMethodName();
      ReadOnlyCollection<string> namespacesNames = getCheckedNamespaces();

      string methodDefinitionString = getMethodDefinitionString(typeName, methodName, namespacesNames);
      return new MethodDefinition(typeName, methodName, namespacesNames, methodDefinitionString);
    }

    /// <summary>
    /// Создает <see cref="TypeDefinition"/> на основе свойств объекта <see cref="DefinitionBuilder"/>.
    /// </summary>
    /// <returns>Созданный <see cref="TypeDefinition"/>.</returns>
    public TypeDefinition BuildTypeDefinition()
    {
      string typeName = getCheckedTypeName();
      ReadOnlyCollection<string> namespacesNames = getCheckedNamespaces();

      string typeDefinitionString = getTypeDefinitionString(typeName, namespacesNames);
      return new TypeDefinition(typeName, namespacesNames, typeDefinitionString);
    }

    /// <summary>
    /// Создает <see cref="NamespaceDefinition"/> на основе свойств объекта <see cref="DefinitionBuilder"/>.
    /// </summary>
    /// <returns>Созданный <see cref="NamespaceDefinition"/>.</returns>
    public NamespaceDefinition BuildNamespaceDefinition()
    {
      ReadOnlyCollection<string> namespacesNames = getCheckedNamespaces();
      // A namespace definition with no parts is meaningless and is rejected; type and method
      // definitions allow an empty list.
      if (namespacesNames.Count == 0) throw new RalsavelModelException("CannotBuildNamespaceDefinition");

      string namespaceDefinitionString = getNamespaceDefinitionString(namespacesNames);
      return new NamespaceDefinition(namespacesNames, namespaceDefinitionString);
    }


    /// <summary>
    /// Удаляет префикс глобального пространства имен <see cref="DefinitionBuilder.GlobalNamespacePrefix"/>
    /// из указанной строки, при условии, что текущая строка содержит соответствующий префикс в начале строки.
    /// </summary>
    /// <param name="str">Строка, из которой следует удалить <see cref="DefinitionBuilder.GlobalNamespacePrefix"/>.</param>
    /// <returns>Новая строка, не содержащая префикс <see cref="DefinitionBuilder.GlobalNamespacePrefix"/>.</returns>
    public static string RemoveGlobalNamespacePrefix(string str)
    {
      if (str == null) throw new ArgumentNullException("str");
      // Ordinal match is not used: StartsWith(string) is culture-sensitive; only a leading prefix
      // is removed, once.
      if (!str.StartsWith(GlobalNamespacePrefix)) return str;
      return str.Substring(GlobalNamespacePrefix.Length);
    }

    /// <summary>
    /// Удаляет постифксы вызова методов <see cref="DefinitionBuilder.MethodInvokePostfix"/> либо
    /// <see cref="DefinitionBuilder.MethodInvokePostfixWithoutSemicolon"/> из указанной строки, при условии,
    /// что текущая строка содержит хотя бы один из двух постфиксов в конце строки.
    /// </summary>
    /// <param name="str">Строка, из которой следует удалить <see cref="DefinitionBuilder.MethodInvokePostfix"/> или <see cref="DefinitionBuilder.MethodInvokePostfixWithoutSemicolon"/>.</param>
    /// <returns>Новая строка, не содержащая постфиксы указанных методов.</returns>
    public static string RemoveMethodInvokePostfix(string str)
    {
      if (str == null) throw new ArgumentNullException("str");
      // "();" is tested before "()" because it ends in ";"; for "T.M();" the result is "T.M", not
      // "T.M;".
      if (str.EndsWith(MethodInvokePostfix)) return str.Substring(0, str.Length - MethodInvokePostfix.Length);
      if (str.EndsWith(MethodInvokePostfixWithoutSemicolon)) return str.Substring(0, str.Length - MethodInvokePostfixWithoutSemicolon.Length);
      return str;
    }

    /// <summary>
    /// Разделяет указанное определение на отдельные определения, разделенные символом-определителем вложенности.
    /// </summary>
    /// <param name="str">Строка, которая содержит подстроки, разделенные символом-определителем вложенности.</param>
    /// <returns>Массив подстрок, которые разделены символами-разделителями. Метод возвращает массив, состоящий из одного элемента, который является этим экземпляром, в том случае, если <paramref name="str"/> не содержит ни одного символа из этого массива.</returns>
    public static string[] SplitDefinitions(string str)
    {
      if (str == null) throw new ArgumentNullException("str");
      // Empty parts are kept: "A..B" gives A, empty and B, and "" gives one empty string.
      return str.Split(new string[] { DotSeparator }, StringSplitOptions.None);
    }
	}
}
