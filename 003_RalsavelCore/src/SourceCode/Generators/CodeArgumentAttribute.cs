namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Specifies attribute of a method argument.
	/// </summary>
	public enum CodeArgumentAttribute
	{
		/// <summary>
		/// Default writes nothing, while Out and Ref write "out " and "ref ".
		/// </summary>
		Default = 0,
		Out = 1,
		Ref = 2,
	}
}
