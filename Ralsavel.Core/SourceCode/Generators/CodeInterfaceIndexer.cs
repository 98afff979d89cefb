using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Предоставляет функции генерации исходного кода индексатора для интерфейса.
	/// </summary>
	[CodeTarget(Target = CodeItemTarget.Interface)]
	public sealed class CodeInterfaceIndexer : CodeDelegateBase
	{

		/// <summary>
		/// Метод доступа индексатора.
		/// </summary>
		public CodeInterfaceAccessMethod AccessMethod { get; private set; }

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="Ralsavel.Core.SourceCode.Generators.CodeInterfaceIndexer"/>.
		/// </summary>
		/// <param name="objectType">Тип индексатора.</param>
		/// <param name="accessMethod">Метод доступа (get, set или get, set).</param>
		/// <param name="arguments">Аргументы индексатора (индексаторов может быть несколько).</param>
		/// <param name="usingAttributes">Атрибуты использования, если таковые предшествуют индексатору.</param>
		public CodeInterfaceIndexer(CodeObjectType objectType, CodeInterfaceAccessMethod accessMethod = CodeInterfaceAccessMethod.GetSet,
			CodeArgumentCollection arguments = null, params string[] usingAttributes)
			: base("this", CodeNameType.Default, objectType, CodeAccessModifier.Default, CodeArgumentCollectionAttribute.AllowDefaultAttributesOnly,
			arguments, null, usingAttributes)
		{
			// The indexer type is checked after the base constructor; arguments may carry default
			// attributes only.
			CheckIndexerType(objectType);
			AccessMethod = accessMethod;
		}

		protected override void generateCode(StringBuilder builder)
		{
			GenerateUsingAttributes(builder);
			// The name "this" and square brackets give "this[...]", followed by the accessor list
			// instead of ";".
			GenerateDelegateCode(builder, false, null, '[', ']');
			CodeItem.GenerateAccessCode(builder, AccessMethod);
			builder.AppendLine();
		}

	}

}
