namespace Ralsavel.Core.Models.Registry
{
	/// <summary>
	/// Specifies type of a console interface.
	/// </summary>
	public enum ConsoleInterfaceType
	{
		/// <summary>
		/// CUI is 0, the default value.
		/// </summary>
		CUI = 0,
		GUI = 1,
		Web = 2,
		Fake = 3,
		Custom = 4,
	}
}
