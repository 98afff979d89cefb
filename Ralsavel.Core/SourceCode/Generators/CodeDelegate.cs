using System.Collections.Generic;
using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Предоставляет функции генерации исходного кода делегата.
	/// </summary>
	[CodeTarget(Target = CodeItemTarget.Class | CodeItemTarget.Namespace)]
	public sealed class CodeDelegate : CodeDelegateBase
	{

		/// <summary>
		/// Инициализирует новый экземпляр класса Ralsavel.Core.SourceCode.Generators.CodeDelegate.
		/// </summary>
		/// <param name="name">Имя делегата.</param>
		/// <param name="accessModifier">Модификатор доступа.</param>
		/// <param name="objectType">Тип делегата.</param>
		/// <param name="arguments">Аргументы метода.</param>
		/// <param name="whereDeclarations">Объявления ограничений параметров типа.</param>
		/// <param name="usingAttributes">Атрибуты использования, если таковые предшествуют коду делегата.</param>
		public CodeDelegate(string name, CodeObjectType objectType, CodeAccessModifier accessModifier = CodeAccessModifier.Default, CodeArgumentCollection arguments = null, IEnumerable<string> whereDeclarations = null, params string[] usingAttributes)
			: base(name, CodeNameType.TemplateName, objectType, accessModifier, CodeArgumentCollectionAttribute.Default, arguments, whereDeclarations, usingAttributes)
		{
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса Ralsavel.Core.SourceCode.Generators.CodeDelegate.
		/// </summary>
		/// <param name="name">Имя делегата.</param>
		/// <param name="accessModifier">Модификатор доступа.</param>
		/// <param name="objectType">Тип делегата.</param>
		/// <param name="arguments">Аргументы метода.</param>
		/// <param name="usingAttributes">Атрибуты использования, если таковые предшествуют коду делегата.</param>
		public CodeDelegate(string name, CodeObjectType objectType, CodeAccessModifier accessModifier, CodeArgumentCollection arguments, string whereDeclaration, params string[] usingAttributes)
			: this(name, objectType, accessModifier, arguments, GetArrayFromItem(whereDeclaration), usingAttributes)
		{
		}

		/// <summary>
		/// Writes a delegate declaration: attributes first, then the signature with "(" and ")",
		/// closed by ";".
		/// </summary>
		protected override void generateCode(StringBuilder builder)
		{

			GenerateUsingAttributes(builder);
			// true, unlike interface members, which pass false; the parentheses wrap the argument
			// list.
			GenerateDelegateCode(builder, true, null, '(', ')');
			builder.AppendLine(";");

		}


	}

}
