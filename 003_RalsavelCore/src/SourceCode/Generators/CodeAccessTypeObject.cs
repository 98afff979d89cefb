namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Represents a CodeTypeObject with modifier access property.
	/// </summary>
	public abstract class CodeAccessTypeObject : CodeTypeObject
	{
		/// <summary>
		/// Gets or sets type of a default access modifier of the element.
		/// </summary>
		public CodeAccessModifier AccessModifier { get; private set; }
	}
}
