using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Указывает основу для класса, генерирующего код делегата.
	/// </summary>
	public abstract class CodeDelegateBase : CodeAccessTypeObject
	{
		// Constants
		/// <summary>
		/// Представляет имя индексатора.
		/// </summary>
		public const string IndexerName = "this";


		// Properties
		/// <summary>
		/// Возвращает коллекцию ограничений-объявлений where.
		/// </summary>
		public List<string> WhereDeclarations { get; private set; }

		/// <summary>
		/// Возвращает коллекцию параметров делегата.
		/// </summary>
		public CodeArgumentCollection Arguments { get; private set; }


		// Constructors
		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="CodeDelegateBase"/> с указанными значениями.
		/// </summary>
		/// <param name="name">Имя метода.</param>
		/// <param name="nameType">Одно из значений перечисления <see cref="CodeNameType"/>, указывающее тип имени объекта.</param>
		/// <param name="objectType">Возвращаемый тип объекта.</param>
		/// <param name="accessModifier">Одно из значений перечисления <see cref="CodeAccessModifier"/>, указывающее модификатор доступа участника.</param>
		/// <param name="argumentCollectionAttribute">Одно из значений перечисления <see cref="CodeArgumentCollectionAttribute"/>, указывающее способ обработки <paramref name="arguments"/>.</param>
		/// <param name="arguments">Коллекция аргументов или NULL.</param>
		/// <param name="whereDeclarations">Коллекция ограничений-объявлений where или NULL.</param>
		/// <param name="usingAttributes">Коллекция определений, включаемых в список атрибутов разрабатываемого члена.</param>
		protected CodeDelegateBase(string name, CodeNameType nameType, CodeObjectType objectType,
			CodeAccessModifier accessModifier, CodeArgumentCollectionAttribute argumentCollectionAttribute,
			CodeArgumentCollection arguments, IEnumerable<string> whereDeclarations,
			params string[] usingAttributes)
			: base(name, nameType, objectType, accessModifier, usingAttributes)
		{
			// The where-declarations are copied into a new list, so later changes to the caller's
			// sequence do not reach this object; null gives an empty list.
			WhereDeclarations = whereDeclarations != null ? whereDeclarations.ToList() : new List<string>();
			// The argument collection is always rebuilt with the given attribute, so the mode that
			// is passed applies even to arguments supplied from outside.
			Arguments = arguments != null ? new CodeArgumentCollection(arguments, argumentCollectionAttribute) : new CodeArgumentCollection(argumentCollectionAttribute);
		}


		// Generation
		/// <summary>
		/// Получает коллекцию блоков кода текущего экземпляра.
		/// </summary>
		/// <param name="blocks">Коллекция для добавления новых блоков кода.</param>
		protected override void getCodeBlocks(List<CodeBlock> blocks)
		{
			// Argument blocks are gathered before the member's own blocks; the order of the result
			// follows this call order.
			Arguments.GetCodeBlocks(blocks);
			base.getCodeBlocks(blocks);
		}

		/// <summary>
		/// Генерирует код делегата с использованием указанных параметров.
		/// </summary>
		/// <param name="builder">Построитель, который будет использоваться для генерации кода.</param>
		/// <param name="appendKeyword">Значение <see cref="Boolean"/>, указывающее, следует ли добавлять ключевое слово <c>delegate</c>.</param>
		/// <param name="interfaceMethod">NULL или имя интерфейса, реализующего метод.</param>
		/// <param name="leftScope">Левая закрывающая скобка.</param>
		/// <param name="rightScope">Правая закрывающая скобка.</param>
		protected void GenerateDelegateCode(StringBuilder builder, bool appendKeyword, string interfaceMethod = null, char leftScope = '(', char rightScope = ')')
		{
			CodeItem.GenerateAccessCode(builder, AccessModifier);
			// The keyword is optional because indexers and methods reuse this routine without the
			// delegate keyword.
			if (appendKeyword) builder.Append(" delegate");
			ObjectType.GenerateCode(builder);
			CodeItem.GenerateNameCode(builder, Name, interfaceMethod);
			// The bracket characters are parameters so that an indexer can pass '[' and ']' where
			// methods and delegates use parentheses.
			builder.Append(leftScope);
			Arguments.GenerateCode(builder);
			builder.Append(rightScope);
			CodeItem.GenerateWhereDeclarationsCode(builder, WhereDeclarations);
		}

		/// <summary>
		/// Проверяет переданный <see cref="CodeObjectType"/> на соответствие требованиям типов возвращаемого индексатора.
		/// </summary>
		/// <param name="objectType"><see cref="CodeObjectType"/>, указывающий тип возвращаемого индексатора.</param>
		public static void CheckIndexerType(CodeObjectType objectType)
		{
			// Indexers cannot return void; the parameter name in the exception is "innerType", not
			// "objectType".
			if (objectType.Equals(Void)) throw new ArgumentException(String.Format("Значение, возвращаемое индексатором, не может иметь тип \"{0}\".", Void), "innerType");
		}
	}
}
