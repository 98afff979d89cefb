namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Represents a general access method for properties of an interface that can be used in the
	/// source-code model.
	/// </summary>
	public enum CodeInterfaceAccessMethod
	{
		/// <summary>
		/// Represents that property access methods are both read and write.
		/// </summary>
		GetSet,

		/// <summary>
		/// Represents that the property access method is only readable.
		/// </summary>
		GetOnly,

		/// <summary>
		/// Represents that the property access method is only writable.
		/// </summary>
		SetOnly,
	}
}
