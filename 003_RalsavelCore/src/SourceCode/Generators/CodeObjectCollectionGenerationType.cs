namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Represents the generation type of code for a code object collection.
	/// </summary>
	public enum CodeObjectCollectionGenerationType
	{
		/// <summary>
		/// Represents a normal generation type which lines of each item of collection are concatenated together.
		/// </summary>
		Normal,

		/// <summary>
		/// Represents a generation type with line feed separator between each item of collection.
		/// </summary>
		LineFeed,

		/// <summary>
		/// Represents a generation type with comma and white space as a separator between each item of
		/// collection.
		/// </summary>
		CommaDivision,
	}
}
