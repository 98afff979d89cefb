using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Ralsavel.ObjectModel;
using CodeTypesAndAccess = System.Collections.Generic.KeyValuePair<System.Collections.Generic.IEnumerable<System.Type>, System.Reflection.BindingFlags>;
using System.Diagnostics.Contracts;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Represents a class declaration.
	/// </summary>
	public sealed partial class CodeClass : CodeClassBase, ICodeBlockContainer, IConstDirectivesExtractor
	{
		/// <summary>
		/// Gets or sets class name of the interface.
		/// </summary>
		public string BaseClass { get; private set; }
		/// <summary>
		/// Gets or sets class attributes of the class.
		/// </summary>
		public CodeClassAttribute ClassAttribute { get; private set; }
		/// <summary>
		/// Gets or sets source code source code of the class.
		/// </summary>
		public CodeBlock CodeBlock { get; private set; }
		/// <summary>
		/// Gets or sets the collection of code directives in constant method declaration.
		/// </summary>
		public ObjectCollection<string> ConstDirectives { get; private set; }

		/// <summary>
		/// Generates code of the class.
		/// </summary>
		/// <param name="builder"></param>
		protected override void generateCode(StringBuilder builder)
		{
			builder.CheckExpectedParameter("builder");
			this.UsingAttributes.CheckExpectedParameter(PropertyOf<CodeClass>.GetMemberName(x => x.UsingAttributes));
			this.Interfaces.CheckExpectedParameter(PropertyOf<CodeClass>.GetMemberName(x => x.Interfaces));

			// The order follows C# declaration syntax: attributes, access, modifiers, partial,
			// "class" with its type, the base list, constraints, then the body.
			GenerateUsingAttributes(builder);
			GenerateAccessCode(builder, this.AccessModifier);
			GenerateAttributeCode(builder, this.ClassAttribute);
			GeneratePartialCode(builder, this.IsPartial);
			// The class name text comes from ObjectType, not from Name.
			this.ObjectType.GenerateCode(builder.Append("class "));
			// The base class is placed at position 0 so that it is written directly after " : ".
			if (this.BaseClass == null)
				GenerateInterfacesCode(builder, this.Interfaces);
			else
				GenerateInterfacesCode(builder, this.Interfaces.InsertItem(this.BaseClass.CheckTemplateString(PropertyOf<CodeClass>.GetMemberName(x => x.BaseClass)), 0));
			GenerateWhereDeclarationsCode(builder, this.WhereDeclarations);
			GenerateBlockCode(builder, this.CodeBlock);
		}
		protected override void getCodeBlocks(List<CodeBlock> blocks)
		{
			blocks.CheckExpectedParameter("blocks");
			this.CodeBlock.CheckExpectedParameter(PropertyOf<CodeClass>.GetMemberName(x => x.CodeBlock));

			// The class adds its one block as is.
			blocks.Add(this.CodeBlock);
		}

		public void ExtractConstDirectives()
		{
			// Directives are extracted only when the type text equals its 'TemplateSubstring'
			// group from the OrdinaryIdentifier regex.
			if (this.ObjectType.ToString().CheckTemplateString(PropertyOf<CodeClass>.GetMemberName(x => x.ObjectType)) == ExpressionFormat.OrdinaryIdentifier.GetRegex(null).Match(this.ObjectType.ToString()).Groups["TemplateSubstring"].Value)
			{
                this.ConstDirectives.CheckExpectedParameter(PropertyOf<CodeClass>.GetMemberName(x => x.ConstDirectives));
                this.CodeBlock.CheckExpectedParameter(PropertyOf<CodeClass>.GetMemberName(x => x.CodeBlock)).ExtractConstDirectives(this.ConstDirectives);
			}
		}
	}
}
