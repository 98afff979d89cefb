namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Represents a code block container.
	/// </summary>
	public interface ICodeBlockContainer
	{
		/// <summary>
		/// Gets the code block.
		/// </summary>
		/// <value>
		/// The code block.
		/// </value>
		CodeBlock CodeBlock { get; }
	}
}
