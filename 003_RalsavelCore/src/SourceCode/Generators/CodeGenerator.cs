using System.Collections.Generic;
using System.Linq;
using Ralsavel.ObjectModel;
using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Represents generator of C# code.
	/// </summary>
	/// <remarks>
	/// http://msdn.microsoft.com/en-us/library/babbedk9.aspx
	/// </remarks>
	public sealed class CodeGenerator : CodeItem, IConstDirectivesExtractor
	{
		/// <summary>
		/// Gets or sets collection of namespaces of the generator.
		/// </summary>
		public CodeObjectCollection<CodeNamespace> Namespaces { get; private set; }
		/// <summary>
		/// Gets or sets collection of using namespaces of generator.
		/// </summary>
		public ObjectCollection<string> UsingNamespaces { get; private set; }
		/// <summary>
		/// Gets or sets collection of assembly attributes of generator.
		/// </summary>
		public List<string> AssemblyAttributes { get; private set; }

		/// <summary>
		/// Constructs the instance and specifies whether empty using namespaces and assembly attributes are used.
		/// </summary>
		public CodeGenerator(IEnumerable<CodeNamespace> namespaces = null, IEnumerable<string> usingNamespaces = null, IEnumerable<string> assemblyAttributes = null)
			: base()
		{
			this.Namespaces = new CodeObjectCollection<CodeNamespace>();
			if (namespaces != null)
				this.Namespaces.AddRange(namespaces.ToArray());
			this.UsingNamespaces = new ObjectCollection<string>();
			if (usingNamespaces != null)
				usingNamespaces.ForEach((item) => this.UsingNamespaces.AddOnce(item));
			// The attributes are copied into a new list, so later changes to the caller's sequence
			// have no effect.
			this.AssemblyAttributes = (assemblyAttributes != null) ? new List<string>(assemblyAttributes) : new List<string>();
		}

		/// <summary>
		/// Extracts using namespaces from contained class with all properties specified.
		/// </summary>
		public void ExtractUsingNamespaces(bool extractFromSources = false)
		{
			// Existing usings are cleared first, so usings passed to the constructor are lost.
			this.UsingNamespaces.Clear();
			this.Namespaces.ForEach((codeNamespace) => codeNamespace.ObjectType.CheckExpectedParameter("this.Namespaces").GetArrayString(extractFromSources)
				.AndFirstMatchThen((namespaceString) => this.UsingNamespaces.AddOnce(namespaceString)));
		}
		/// <summary>
		/// Generates code of the generator.
		/// </summary>
		/// <param name="builder"></param>
		protected override void generateCode(StringBuilder builder)
		{
			builder.CheckExpectedParameter("builder");
			this.UsingNamespaces.CheckExpectedParameter(PropertyOf<CodeGenerator>.GetMemberName(x => x.UsingNamespaces));
			this.Namespaces.CheckExpectedParameter(PropertyOf<CodeGenerator>.GetMemberName(x => x.Namespaces));

			// Usings come first, then assembly attributes, then a blank line and the namespaces.
			// C# requires usings before global attributes, and global attributes before namespace
			// declarations. Each line ends with "\n".
			this.UsingNamespaces.CheckExpectedParameter("this.UsingNamespaces").ForEach((usingNamespace) => builder.Append("using ").Append(usingNamespace).Append(";\n"));
			this.AssemblyAttributes.CheckExpectedParameter("this.AssemblyAttributes").ForEach((attribute) => builder.Append("[assembly: ").Append(attribute).Append("]\n"));
			this.Namespaces.CheckExpectedParameter("this.Namespaces").GenerateCode(builder.Append('\n'));
		}
		protected override void getCodeBlocks(List<CodeBlock> blocks)
		{
			// Blocks are collected through the namespace collection, in namespace order.
			blocks.CheckExpectedParameter("blocks").AddRange(this.Namespaces.CheckExpectedParameter(PropertyOf<CodeGenerator>.GetMemberName(x => x.Namespaces)).GetCodeBlocks());
		}
		/// <summary>
		/// Extracts const directives in the content code of the container and generates extractable constants based on them. 
		/// </summary>
		public void ExtractConstDirectives()
		{
			this.Namespaces.ExtractConstDirectives();
		}
	}
}
