namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Specifies access modifier of a code element.
	/// </summary>
	public enum CodeAccessModifier
	{
		/// <summary>
		/// Default writes no modifier text and no trailing space.
		/// </summary>
		Default = 0,
		Private = 1,
		Protected = 2,
		Public = 3,
		Internal = 4,
		InternalProtected = 5,
	}
}
