using System;
using System.Collections.Generic;
using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Represents a destructor of the class declaration.
	/// </summary>
	public sealed class CodeFinalizer : CodeObject, ICodeBlockContainer, IHasLinkedObject
	{
		/// <summary>
		/// Gets fixed name of a class finalizer.
		/// </summary>
		public const string FinalizerName = "fin";

		/// <summary>
		/// Gets or sets code block source of the code item.
		/// </summary>
		public CodeBlock CodeBlock { get; private set; }
		/// <summary>
		/// Gets or sets linked class of the finalizer.
		/// </summary>
		public CodeClass LinkedClass { get; set; }
		
		/// <summary>
		/// Generates code of the finalizer.
		/// </summary>
		/// <param name="builder"></param>
		protected override void generateCode(StringBuilder builder)
		{
			builder.CheckExpectedParameter("builder");
			// A finalizer cannot be written without a linked class, because its name is taken from
			// that class.
			this.LinkedClass.CheckExpectedParameter(PropertyOf<CodeFinalizer>.GetMemberName(x => x.LinkedClass));
			this.CodeBlock.CheckExpectedParameter(PropertyOf<CodeFinalizer>.GetMemberName(x => x.CodeBlock));

			// Attributes are written only when the list is set. The name comes from the linked
			// class, for example "~Shape()".
			builder.AppendIf(this.UsingAttributes != null, () => this.UsingAttributes.CheckExpectedParameter(PropertyOf<CodeFinalizer>.GetMemberName(x => x.UsingAttributes)).Do((usingAttributes) =>
				usingAttributes.ForEach((attribute) => builder.Append('[').Append(attribute).Append("] ")))).Append('~').Append(this.LinkedClass.Name).Append("()");

			GenerateBlockCode(builder, this.CodeBlock);
		}
		protected override void getCodeBlocks(List<CodeBlock> blocks)
		{
			blocks.CheckExpectedParameter("blocks").Add(this.CodeBlock.CheckExpectedParameter(PropertyOf<CodeFinalizer>.GetMemberName(x => x.CodeBlock)));
		}
		object IHasLinkedObject.LinkedObject
		{
			get
			{
				if (this.LinkedClass != null)
					return this.LinkedClass;
				// Reading through the interface throws InvalidCastException until a class is
				// linked.
				throw new InvalidCastException("CodeFinalizer target is null.");
			}
			set
			{ this.LinkedClass = value.CheckExpectedParameter().CheckTypeCast<CodeClass>(); }
		}
	}
}
