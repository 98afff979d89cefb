using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Represents a specialized UnlimitedReason model that generates C# code that is represented in the instance.
	/// </summary>
	public abstract class CodeItem : ICodeGenerator
	{
		/// <summary>
		/// any method or operator return type when the method or operator doesn't return something.
		/// </summary>
		public const string Void = "void";
		/// <summary>
		/// null C# keyword constant
		/// </summary>
		public const string Null = "null";

		/// <summary>
		/// Generates code the method in the class.
		/// </summary>
		/// <param name="builder"></param>
		protected abstract void generateCode(StringBuilder builder);
		/// <summary>
		/// Generates code blocks of the method in the class.
		/// </summary>
		/// <param name="blocks"></param>
		protected virtual void getCodeBlocks(List<CodeBlock> blocks)
		{ }

		/// <summary>
		/// Genreates C# code using StringBuilder instance.
		/// </summary>
		/// <param name="builder"></param>
		public void GenerateCode(StringBuilder builder)
		{ builder.CheckExpectedParameter("builder").Do((declarationBuilder) => this.generateCode(declarationBuilder)); }
		/// <summary>
		/// Gets code blocks of the code item.
		/// </summary>
		/// <param name="blocks"></param>
		public void GetCodeBlocks(List<CodeBlock> blocks)
		{ blocks.CheckExpectedParameter("blocks").Do((codeBlocks) => this.getCodeBlocks(codeBlocks)); }
		/// <summary>
		/// Gets all code blocks of the code item.
		/// </summary>
		/// <param name="removeEmptyBlocks"></param>
		/// <returns></returns>
		public CodeBlock[] GetCodeBlocks(bool removeEmptyBlocks = false)
		{
			return GetCodeBlocks(this, removeEmptyBlocks);
		}
		/// <summary>
		/// Generates and returns code of this code generator.
		/// </summary>
		/// <returns></returns>
		public string GenerateCode()
		{
			return GetGeneratedCode(this);
		}
		/// <summary>
		/// Generates and returns specified code generator.
		/// </summary>
		/// <param name="generator"></param>
		/// <returns></returns>
		public static string GetGeneratedCode(ICodeGenerator generator)
		{
			StringBuilder builder = new StringBuilder();
			// The builder is local, so the result contains only this generator's code.
			generator.CheckExpectedParameter("generator").GenerateCode(builder);
			return builder.ToString();
		}
		/// <summary>
		/// Gets code blocks from the specified code item.
		/// </summary>
		/// <param name="generator"></param>
		/// <param name="removeEmptyBlocks"></param>
		/// <returns></returns>
		public static CodeBlock[] GetCodeBlocks(ICodeGenerator generator, bool removeEmptyBlocks = false)
		{
			List<CodeBlock> blocks = new List<CodeBlock>();
			generator.CheckExpectedParameter("generator").GetCodeBlocks(blocks);
			return (removeEmptyBlocks) ? blocks.ToArray((codeBlock) => codeBlock.IsSourceEmpty) : blocks.ToArray((codeBlock) => codeBlock == null);
		}

		/// <summary>
		/// Checks whether 'name' is matched with regular expression.
		/// </summary>
		public static bool CheckTemplateString(string name)
		{
			// A null name gives false instead of throwing.
			return (name != null) && ExpressionFormat.OrdinaryIdentifier.GetRegex().Match(name).Success;
		}
		/// <summary>
		/// Checks whether 'name' is matched with regular expression.
		/// </summary>
		public static bool CheckNamespaceString(string name)
		{
			return (name != null) && ExpressionFormat.QualifiedIdentifier.GetRegex().Match(name).Success;
		}
		public static string GetIdString(string name, CodeNameType nameType)
		{
			// Only IdentifierOrTemplate uses the identifier check. Every other name type is
			// checked as a qualified name.
			bool namesMatched = ((nameType == CodeNameType.IdentifierOrTemplate) ?
				CheckTemplateString(name) : CheckNamespaceString(name));
			// A name that fails the check is replaced, not rejected. Namespace gets
			// "global::System", Template gets "T", and other types get a name derived from
			// NameGroupClass.Default.ModelName.
			return namesMatched ? name : ((nameType == CodeNameType.Namespace) ? "global::System" :
				((nameType == CodeNameType.Template) ? "T" : TextTools.GetFirstSmallString(NameGroupClass.Default.ModelName)));
		}
		/// <summary>
		/// Generates name string of object.
		/// </summary>
		/// <param name="builder"></param>
		/// <param name="name"></param>
		public static void GenerateNameCode(StringBuilder builder, string name, string interfacePrefix = null)
		{
			// A null name writes nothing. Any other name is followed by one space.
			builder.CheckExpectedParameter("builder").AppendIf((name != null), string.Format("{0} ", name));
		}
		/// <summary>
		/// Generates access code of object.
		/// </summary>
		/// <param name="builder"></param>
		/// <param name="accessModifier"></param>
		public static void GenerateAccessCode(StringBuilder builder, CodeAccessModifier accessModifier)
		{
			builder.CheckExpectedParameter("builder");
			// Each modifier is followed by one space. Default returns before that space is
			// written, and values outside the enum throw NotSupportedException.
			switch (accessModifier)
			{
				case CodeAccessModifier.Default: return;
				case CodeAccessModifier.Private: builder.Append("private"); break;
				case CodeAccessModifier.Protected: builder.Append("protected"); break;
				case CodeAccessModifier.Public: builder.Append("public"); break;
				case CodeAccessModifier.Internal: builder.Append("internal"); break;
				// Written as "internal protected", which C# accepts as the same as "protected
				// internal".
				case CodeAccessModifier.InternalProtected: builder.Append("internal protected"); break;
				default: throw new NotSupportedException();
			}
			builder.Append(' ');
		}
		/// <summary>
		/// Generates attribute code of method.
		/// </summary>
		/// <param name="builder"></param>
		/// <param name="attribute"></param>
		public static void GenerateAttributeCode(StringBuilder builder, CodeMethodAttribute attribute)
		{
			builder.CheckExpectedParameter("builder");
			// Same pattern as the access switch: Default writes nothing, and unknown values throw.
			switch (attribute)
			{
				case CodeMethodAttribute.Default: return;
				case CodeMethodAttribute.Static: builder.Append("static"); break;
				case CodeMethodAttribute.New: builder.Append("new"); break;
				case CodeMethodAttribute.Virtual: builder.Append("virtual"); break;
				case CodeMethodAttribute.Abstract: builder.Append("abstract"); break;
				case CodeMethodAttribute.Override: builder.Append("override"); break;
				case CodeMethodAttribute.Sealed: builder.Append("sealed"); break;
				default: throw new NotSupportedException();
			}
			builder.Append(' ');
		}
		/// <summary>
		/// Generates attribute code of field.
		/// </summary>
		/// <param name="builder"></param>
		/// <param name="attribute"></param>
		public static void GenerateAttributeCode(StringBuilder builder, CodeFieldAttribute attribute)
		{
			builder.CheckExpectedParameter("builder");
			switch (attribute)
			{
				case CodeFieldAttribute.Default: return;
				case CodeFieldAttribute.Static: builder.Append("static"); break;
				case CodeFieldAttribute.New: builder.Append("new"); break;
				case CodeFieldAttribute.Readonly: builder.Append("readonly"); break;
				case CodeFieldAttribute.Volatile: builder.Append("volatile"); break;
				default: throw new NotSupportedException();
			}
			builder.Append(' ');
		}
		/// <summary>
		/// Generates attribute code of class.
		/// </summary>
		/// <param name="builder"></param>
		/// <param name="attribute"></param>
		public static void GenerateAttributeCode(StringBuilder builder, CodeClassAttribute attribute)
		{
			builder.CheckExpectedParameter("builder");
			switch (attribute)
			{
				case CodeClassAttribute.Default: return;
				case CodeClassAttribute.Abstract: builder.Append("abstract"); break;
				case CodeClassAttribute.New: builder.Append("new"); break;
				case CodeClassAttribute.Sealed: builder.Append("sealed"); break;
				case CodeClassAttribute.Static: builder.Append("static"); break;
				default: throw new NotSupportedException();
			}
			builder.Append(' ');
		}
		/// <summary>
		/// Generates attribute code of arguments.
		/// </summary>
		/// <param name="builder"></param>
		/// <param name="attribute"></param>
		public static void GenerateAttributeCode(StringBuilder builder, CodeArgumentAttribute attribute)
		{
			builder.CheckExpectedParameter("builder");
			switch (attribute)
			{
				case CodeArgumentAttribute.Default: return;
				case CodeArgumentAttribute.Out: builder.Append("out"); break;
				case CodeArgumentAttribute.Ref: builder.Append("ref"); break;
				default: throw new NotSupportedException();
			}
			builder.Append(' ');
		}
		/// <summary>
		/// Generates C# code that represents the specified CodeBlock instance.
		/// </summary>
		/// <param name="builder"></param>
		/// <param name="codeBlock"></param>
		public static void GenerateBlockCode(StringBuilder builder, CodeBlock codeBlock, bool useScopes = true)
		{
			builder.CheckExpectedParameter("builder");
			// A null block writes nothing. With useScopes false, every "{" and "}" in the block
			// text is removed, including any inside literals or comments.
			if (codeBlock != null)
				builder.Append((useScopes) ? codeBlock.CheckSourceTemplateString() :
					Regex.Replace(codeBlock.CheckSourceTemplateString(), "\\{|\\}", string.Empty, RegexOptions.Singleline));
		}
		/// <summary>
		/// Returns code of specified conversion type of CodeConversionOperator instance.
		/// </summary>
		/// <param name="conversionType"></param>
		/// <returns></returns>
		public static void GenerateConversionCode(StringBuilder builder, CodeConversionType conversionType)
		{
			// Any value other than Implicit or Explicit appends a null string, which StringBuilder
			// treats as nothing.
			builder.CheckExpectedParameter("builder").Append((conversionType == CodeConversionType.Implicit) ? "implicit" : ((conversionType == CodeConversionType.Explicit) ? "explicit" : (string)null));
		}
		/// <summary>
		/// Gets code of interface access method.
		/// </summary>
		/// <param name="accessMethod"></param>
		/// <returns></returns>
		// ReSharper disable once CSharpWarnings::CS1573
		public static void GenerateAccessCode(StringBuilder builder, CodeInterfaceAccessMethod accessMethod)
		{
			// Any value other than GetOnly or SetOnly writes both accessors.
			builder.CheckExpectedParameter("builder").Append((accessMethod == CodeInterfaceAccessMethod.GetOnly) ? "{ get; }" : ((accessMethod == CodeInterfaceAccessMethod.SetOnly) ? "{ set; }" : "{ get; set; }"));
		}
		/// <summary>
		/// Links instances of 'ILinkedObject' implemented class with CheckExpectedParameter<ILinkedObject>().AndFirstMatchThen((item) => item.ToInterface().LinkedObject = linkingObject).ToIndex(collection).
		/// </summary>
		/// <param name="items"></param>
		/// <param name="linkingObject"></param>
		/// <returns></returns>
		// ReSharper disable once CSharpWarnings::CS1573
		public static int LinkObjects(IEnumerable<object> items, object linkingObject)
		{
            return items.CheckExpectedParameter("items").AndFirstMatchThen((item) => item.ToInterface<IHasLinkedObject>().LinkedObject = linkingObject).ToIndex();
		}
		public static void CheckEventType(CodeObjectType objectType)
		{
			// ReferenceEquals is used because CodeObjectType defines its own == with a string
			// operand. A null type is allowed; only an empty type text is rejected.
			if (!ReferenceEquals(objectType, null) && objectType.ToString() == string.Empty)
				throw new FormatException("objectType must not be equal to 'string.Empty'");
		}
		public static void CheckPropertyType(CodeObjectType objectType)
		{
			objectType.CheckExpectedParameter("objectType");
		}

		/// <summary>
		/// Generates boolean string of partial instance.
		/// </summary>
		public static void GeneratePartialCode(StringBuilder builder, bool isPartial)
		{
			// Writes "partial " with its trailing space, or nothing.
			builder.CheckExpectedParameter("builder").AppendIf(isPartial, "partial ");
		}
		/// <summary>
		/// Generates where declarations code of a generic type.
		/// </summary>
		/// <param name="builder"></param>
		/// <param name="whereDeclarations"></param>
		public static void GenerateWhereDeclarationsCode(StringBuilder builder, IEnumerable<string> whereDeclarations)
		{
			builder.CheckExpectedParameter("builder");
			// The sequence counts as empty when its first item is null, so then no clause is
			// written even if later items are set. Each clause ends with a space.
			if ((whereDeclarations != null) && (whereDeclarations.FirstOrDefault() != null))
				foreach (string declaration in whereDeclarations)
					builder.Append("where ").Append(declaration).Append(' ');
		}
	}
}
