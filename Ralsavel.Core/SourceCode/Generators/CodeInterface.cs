using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Generates a C# interface declaration whose members come from Objects. Base interfaces and
	/// where constraints come from the base class.
	/// </summary>
	public sealed class CodeInterface : CodeClassBase
	{
		public CodeInterfaceCollection Objects
		{
			get;
			private set;
		}

		public CodeInterface(string name, CodeAccessModifier accessModifier = CodeAccessModifier.Default, bool isPartial = false, IEnumerable<string> interfaces = null,
			IEnumerable<string> whereDeclarations = null, IEnumerable<CodeObject> objects = null, params string[] usingAttributes)
			: base(name, accessModifier, isPartial, interfaces, whereDeclarations, usingAttributes)
		{
			Objects = new CodeInterfaceCollection(objects);
		}

		public CodeInterface(string name, CodeAccessModifier accessModifier, bool isPartial, IEnumerable<string> interfaces, string whereDeclaration, IEnumerable<CodeObject> objects = null,
			params string[] usingAttributes)
			: this(name, accessModifier, isPartial, interfaces, CodeObjectBase.GetArrayFromItem(whereDeclaration), objects, usingAttributes)
		{
		}

		protected override void generateCode(StringBuilder builder)
		{
			SetupInterfaces(Interfaces);

			GenerateUsingAttributes(builder);
			GenerateAccessCode(builder, AccessModifier);
			GeneratePartialCode(builder, IsPartial);
			builder.Append(" interface");
			GenerateNameCode(builder, Name);

			// The " :" separator is written only when there is at least one base interface, so an
			// interface without one gets no dangling colon.
			bool hasInterfaces = Interfaces.Count > 0;
			bool hasWhereDeclarations = WhereDeclarations.Count > 0;

			if (hasInterfaces || hasWhereDeclarations)
			{
				// The colon and its space are added only before the interface list. Constraints
				// need no colon, so any spacing for them has to come from
				// GenerateWhereDeclarationsCode.
				if (hasInterfaces)
				{
					builder.Append(" : ");
					GenerateInterfacesCode(builder, Interfaces);
				}

				GenerateWhereDeclarationsCode(builder, WhereDeclarations);
			}

			// An interface with no members is closed on the same line as "{ }". Otherwise the
			// braces go on their own lines.
			if (Objects.Count == 0)
			{
				builder.AppendLine(" { }");
			}
			else
			{
				builder.AppendLine();
				builder.AppendLine("{");
				Objects.GenerateCode(builder);
				builder.AppendLine("}");
			}
		}

		protected override void getCodeBlocks(List<CodeBlock> blocks)
		{
			// Member blocks are collected before this interface's own blocks, so the order of the
			// blocks follows the nesting.
			Objects.GetCodeBlocks(blocks);
			base.getCodeBlocks(blocks);
		}
	}
}
