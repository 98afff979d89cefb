namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Represents the type of code name that is used in the source-code generation.
	/// </summary>
	public enum CodeNameType
	{
		/// <summary>
		/// Represents a default name type that is the basic name without any modifications.
		/// </summary>
		Default,

		/// <summary>
		/// Represents a template-name type that special templates are already written.
		/// </summary>
		TemplateName,

		/// <summary>
		/// Represents a namespace name type that is the full path of name (namespace and object name).
		/// </summary>
		Namespace,
	}
}
