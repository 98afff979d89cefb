using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Представляет объект <see cref="CodeTypeObject"/>, использующходся в качестве события в объявлении
	/// <see cref="CodeInterface"/>.
	/// </summary>
	[CodeTarget(Target = CodeItemTarget.Interface)]
	public sealed class CodeInterfaceEvent : CodeTypeObject
	{
		/// <summary>
		/// Создает экземпляр <see cref="CodeInterfaceEvent"/> для дальнейшего создания кода в объявлении интерфейса.
		/// </summary>
		/// <param name="name">Init. <see cref="CodeObject.Name"/>.</param>
		/// <param name="objectType">Init. <see cref="CodeTypeObject.ObjectType"/>.</param>
		/// <param name="usingAttributes">Init. <see cref="CodeObject.UsingAttributes"/>.</param>
		public CodeInterfaceEvent(string name, CodeObjectType objectType, params string[] usingAttributes)
			: base(name, CodeNameType.Default, objectType, usingAttributes)
		{
			// The event type is checked in the constructor, so an invalid type fails when the
			// object is created, not later when code is generated.
			CheckEventType(objectType);
		}

		/// <summary>
		/// В производном классе, выполняет создание кода на основе данных, хранимых в текущем объекте.
		/// </summary>
		/// <param name="builder">Строитель, в который необходимо добавить код.</param>
		/// <exception cref="RalsavelCoreException">При выполнении операции возникла ошибка.
		/// См. внутреннее исключение для детальной информации.</exception>
		/// <exception cref="InvalidCSharpSubsetException">Выявлен неподдерживаемый подмножеством C# параметр.</exception>
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		protected override void generateCode(StringBuilder builder)
		{
			// Attributes are emitted first, ahead of the event keyword.
			GenerateUsingAttributes(builder);

			// The leading space separates the keyword from any attribute text just written; the
			// type and name code are expected to add their own spacing.
			builder.Append(" event");
			ObjectType.GenerateCode(builder);

			GenerateNameCode(builder, Name);
			// Interface events have no body, so the declaration ends with a semicolon.
			builder.AppendLine(";");
		}
	}
}
