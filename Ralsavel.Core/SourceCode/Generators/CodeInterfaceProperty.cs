using System.Text;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
  /// Указывает свойство интерфейса для генерации кода.
	/// </summary>
  [CodeTargetAttribute(Target = CodeItemTarget.Interface)]
	public sealed class CodeInterfaceProperty : CodeTypeObject
	{
		/// <summary>
		/// Задает или возвращает метод доступа интерфейса свойства.
		/// </summary>
		public CodeInterfaceAccessMethod AccessMethod { get; private set; }


		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="CodeInterfaceProperty"/>.
		/// </summary>
    /// <param name="name">Имя метода.</param>
    /// <param name="objectType">Возвращаемый тип объекта.</param>
    /// <param name="accessMethod">Одно из значений перечисления <see cref="CodeInterfaceAccessMethod"/>, указывающее метод доступа свойства.</param>
    /// <param name="usingAttributes">Коллекция определений, включаемых в список атрибутов разрабатываемого члена.</param>
		public CodeInterfaceProperty(string name, CodeObjectType objectType,
			CodeInterfaceAccessMethod accessMethod = CodeInterfaceAccessMethod.GetSet,
			params string[] usingAttributes)
			: base(name, CodeNameType.Default, objectType, usingAttributes)
		{
			// Checks the property type before any state is set, so an unsuitable type throws and
			// no half-built object remains.
			CodeItem.CheckPropertyType(objectType);
			AccessMethod = accessMethod;
		}


    /// <summary>
    /// Выполняет генерацию кода текущего элемента.
    /// </summary>
    /// <param name="builder"><see cref="StringBuilder"/>, выполняющий построение сгенерированного кода.</param>
		protected override void generateCode(StringBuilder builder)
		{
			// Attributes come first so that they precede the type, then the name, then the
			// accessor list, in that order.
			GenerateUsingAttributes(builder);
			ObjectType.GenerateCode(builder);
			// A null interface name means the property name is emitted without any
			// explicit-interface qualifier.
			CodeItem.GenerateNameCode(builder, Name, null);
			CodeItem.GenerateAccessCode(builder, AccessMethod);
			builder.AppendLine();
		}
	}
}
