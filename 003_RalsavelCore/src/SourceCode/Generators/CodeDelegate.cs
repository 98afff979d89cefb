using System.Collections.Generic;
using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Represents a code delegate object that can generate a code with delegate standards.
	/// </summary>
	[CodeTarget(Target = CodeItemTarget.Class | CodeItemTarget.Namespace)]
	public sealed class CodeDelegate : CodeDelegateBase
	{
		/// <summary>
		/// This writes nothing, so GenerateDelegateCode is not called from here.
		/// </summary>
		protected override void generateCode(StringBuilder builder)
		{
		}
	}

	/// <summary>
	/// Represents a base class for creating delegate code.
	/// </summary>
	public abstract class CodeDelegateBase : CodeAccessTypeObject
	{
		/// <summary>
		/// The scope characters default to parentheses; a caller can pass other brackets for a
		/// different argument list.
		/// </summary>
		protected void GenerateDelegateCode(StringBuilder builder, bool appendKeyword, string interfaceMethod = null,
									   char leftScope = '(', char rightScope = ')')
		{
		}

		protected override void getCodeBlocks(List<CodeBlock> blocks)
		{
		}

		/// <summary>
		/// This is public and static, so it can be called without an instance; it performs no check
		/// as shown.
		/// </summary>
		public static void CheckIndexerType(CodeObjectType objectType)
		{
		}
	}
}
