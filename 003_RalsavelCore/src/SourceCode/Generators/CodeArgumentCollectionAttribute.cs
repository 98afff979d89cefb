namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Represents an argument collection type which can be use in the code.
	/// </summary>
	public enum CodeArgumentCollectionAttribute
	{
		/// <summary>
		/// Represents an any collection type which allows default and custom attributes for its argument
		/// collection.
		/// </summary>
		Default,

		/// <summary>
		/// Represents a collection type which allows only default attributes for its argument collection.
		/// </summary>
		AllowDefaultAttributesOnly,
	}
}
