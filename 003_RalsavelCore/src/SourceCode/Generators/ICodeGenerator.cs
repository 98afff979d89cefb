using System.Collections.Generic;
using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Represents a generator that is able to generate code.
	/// </summary>
	public interface ICodeGenerator
	{
		/// <summary>
		/// Generates the code.
		/// </summary>
		/// <param name="builder">The code builder of generator.</param>
		void GenerateCode(StringBuilder builder);

		/// <summary>
		/// Generates the code.
		/// </summary>
		/// <returns>The generated code.</returns>
		string GenerateCode();

		/// <summary>
		/// By default empty blocks are kept; pass true to drop them from the returned array.
		/// </summary>
		CodeBlock[] GetCodeBlocks(bool removeEmptyBlocks = false);

		/// <summary>
		/// This overload fills a list that the caller supplies instead of returning a new array.
		/// </summary>
		void GetCodeBlocks(List<CodeBlock> blocks);
	}
}
