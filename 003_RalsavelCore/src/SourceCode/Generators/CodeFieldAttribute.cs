namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Represents the field attribute of a code field.
	/// </summary>
	public enum CodeFieldAttribute
	{
		/// <summary>
		/// Represents a normal field attribute.
		/// </summary>
		Normal,

		/// <summary>
		/// Represents a constant field attribute.
		/// </summary>
		Const,

		/// <summary>
		/// Represents a read-only field attribute.
		/// </summary>
		ReadOnly,

		/// <summary>
		/// Represents a static attribute.
		/// </summary>
		Static,

		/// <summary>
		/// Represents a static read-only attribute.
		/// </summary>
		StaticReadOnly,
	}
}
