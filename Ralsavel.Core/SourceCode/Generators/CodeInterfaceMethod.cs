using System.Collections.Generic;
using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Описывает метод интерфейса для генерации исходного кода.
	/// </summary>
	[CodeTarget(Target = CodeItemTarget.Interface)]
	public sealed class CodeInterfaceMethod : CodeDelegateBase
	{

		/// <summary>
		/// Инициализирует новый экземпляр класса Ralsavel.Core.SourceCode.Generators.CodeInterfaceMethod.
		/// </summary>
		/// <param name="name">Имя метода.</param>
		/// <param name="objectType">Тип возвращаемого значения.</param>
		/// <param name="arguments">Аргументы метода.</param>
		/// <param name="whereDeclarations">Объявления ограничений параметров типа.</param>
		/// <param name="usingAttributes">Атрибуты использования, если таковые превюдщят имя класса.</param>
		public CodeInterfaceMethod(string name, CodeObjectType objectType, CodeArgumentCollection arguments = null, IEnumerable<string> whereDeclarations = null, params string[] usingAttributes)
			: base(name, CodeNameType.TemplateName, objectType, 
				CodeAccessModifier.Default, CodeArgumentCollectionAttribute.Default, arguments, whereDeclarations, usingAttributes)
		{
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса Ralsavel.Core.SourceCode.Generators.CodeInterfaceMethod.
		/// </summary>
		/// <param name="name">Имя метода.</param>
		/// <param name="objectType">Тип возвращаемого значения.</param>
		/// <param name="arguments">Аргументы метода.</param>
		/// <param name="usingAttributes">Атрибуты использования, если таковые превюдщят имя класса.</param>
		public CodeInterfaceMethod(string name, CodeObjectType objectType, CodeArgumentCollection arguments, string whereDeclaration, params string[] usingAttributes)
			: this(name, objectType, arguments, GetArrayFromItem(whereDeclaration), usingAttributes)
		{
		}

		/// <summary>
		/// No access modifier is passed, and the declaration ends with ";" because an interface
		/// method has no body.
		/// </summary>
		protected override void generateCode(StringBuilder builder)
		{

			GenerateUsingAttributes(builder);
			// false, unlike CodeDelegate, which passes true; the parentheses wrap the argument
			// list.
			GenerateDelegateCode(builder, false, null, '(', ')');
			builder.AppendLine(";");

		}

	}

}
