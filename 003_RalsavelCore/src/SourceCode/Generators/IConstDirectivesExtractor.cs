namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Represents a code generator that can extract constant directives.
	/// </summary>
	public interface IConstDirectivesExtractor
	{
		/// <summary>
		/// Extracts the const directives.
		/// </summary>
		void ExtractConstDirectives();
	}
}
