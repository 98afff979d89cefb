using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Предоставляет функции генерации исходного кода пространства имен.
	/// </summary>
	[CodeTarget(Target = CodeItemTarget.Namespace)]
	public sealed class CodeNamespace : CodeObjectBase, ICodeBlockContainer, IConstDirectivesExtractor
	{

		/// <summary>
		/// Коллекция объектов внутри пространства имен.
		/// </summary>
		public CodeNamespaceCollection Objects { get; private set; }

		/// <summary>
		/// Блок кода внутри пространства имен.
		/// </summary>
		public CodeBlock CodeBlock { get; private set; }

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="Ralsavel.Core.SourceCode.Generators.CodeNamespace"/>.
		/// </summary>
		/// <param name="name">Имя пространства имен.</param>
		/// <param name="objects">Коллекция объектов, в том числе классов и структур.</param>
		/// <param name="codeBlock">Блок кода данного пространства имен.</param>
		public CodeNamespace(string name, IEnumerable<CodeObject> objects = null, CodeBlock codeBlock = null)
			: base(name, CodeNameType.Namespace)
		{
			// Objects is not linked back to the namespace, unlike CodeClass.
			Objects = new CodeNamespaceCollection(objects);
			// An empty C# block replaces null, so CodeBlock is never null.
			CodeBlock = codeBlock ?? new CodeCSharpBlock(string.Empty);
		}

		protected override void generateCode(StringBuilder builder)
		{

			builder.Append("namespace");
			CodeItem.GenerateNameCode(builder, Name, null);

			builder.AppendLine();
			builder.AppendLine("{");
			CodeItem.GenerateBlockCode(builder, CodeBlock, false);
			Objects.GenerateCode(builder);
			builder.AppendLine("}");

		}

		protected override void getCodeBlocks(List<CodeBlock> blocks)
		{
			blocks.Add(CodeBlock);
			Objects.GetCodeBlocks(blocks);
			base.getCodeBlocks(blocks);
		}

		/// <summary>
		/// Only the contained objects take part; this namespace's own block is not searched.
		/// </summary>
		public void ExtractConstDirectives()
		{
			Objects.ExtractConstDirectives();
		}

	}

}
