namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Represents the attribute of code class.
	/// </summary>
	public enum CodeClassAttribute
	{
		/// <summary>
		/// Represents a normal class code without any special attributes.
		/// </summary>
		Normal,

		/// <summary>
		/// Represents a code class with the static attribute.
		/// </summary>
		Static,

		/// <summary>
		/// Represents a code class with the abstract attribute.
		/// </summary>
		Abstract,

		/// <summary>
		/// Represents a code class with the sealed attribute.
		/// </summary>
		Sealed,

		/// <summary>
		/// Represents a code object with the struct attribute.
		/// </summary>
		Struct,
	}
}
