namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Represents the attribute of code properties.
	/// </summary>
	public enum CodePropertyAttribute
	{
		/// <summary>
		/// Represents a normal property attribute.
		/// </summary>
		Normal,

		/// <summary>
		/// Represents a normal attribute that defines an auto-property.
		/// </summary>
		AutoProperty,
	}
}
