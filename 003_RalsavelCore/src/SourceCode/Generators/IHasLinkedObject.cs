namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Represents an object that has a parent linked object.
	/// </summary>
	public interface IHasLinkedObject
	{
		/// <summary>
		/// Gets or sets the linked object.
		/// </summary>
		/// <value>
		/// The linked object.
		/// </value>
		object LinkedObject { get; set; }
	}
}
