namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Represents the attribute of a method which can be used in the code.
	/// </summary>
	public enum CodeMethodAttribute
	{
		/// <summary>
		/// Represents a normal method attribute.
		/// </summary>
		Normal,

		/// <summary>
		/// Represents a method attribute with the abstract modifier.
		/// </summary>
		Abstract,

		/// <summary>
		/// Represents a method attribute with the override modifier.
		/// </summary>
		Override,

		/// <summary>
		/// Represents a method attribute with the sealed override modifier.
		/// </summary>
		SealedOverride,

		/// <summary>
		/// Represents a method attribute with the virtual modifier.
		/// </summary>
		Virtual,

		/// <summary>
		/// Represents a method attribute with the static modifier.
		/// </summary>
		Static,

		/// <summary>
		/// Represents a method attribute with the new modifier.
		/// </summary>
		New,

		/// <summary>
		/// Represents a method attribute with the new virtual modifier.
		/// </summary>
		NewVirtual,

		/// <summary>
		/// Represents a method attribute with the new static modifier.
		/// </summary>
		NewStatic,

		/// <summary>
		/// Represents a method attribute with the new abstract modifier.
		/// </summary>
		NewAbstract,
	}
}
