namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Represents a CodeObject with description of object type.
	/// </summary>
	public abstract class CodeTypeObject : CodeObject
	{
		/// <summary>
		/// Gets or sets description of type of CodeTypeObject instance.
		/// </summary>
		public CodeObjectType ObjectType { get; private set; }
	}
}
