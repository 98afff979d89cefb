namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Contains an access modifier property.
	/// </summary>
	public abstract class CodeAccessObject : CodeObject
	{
		/// <summary>
		/// Gets or sets type of a default access modifier of the element.
		/// </summary>
		public CodeAccessModifier AccessModifier { get; private set; }
	}
}
