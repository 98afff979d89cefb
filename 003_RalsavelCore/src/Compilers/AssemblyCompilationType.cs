namespace Ralsavel.Core.Compilers
{
	/// <summary>
	/// Specifies type of an assembly compilation.
	/// </summary>
	public enum AssemblyCompilationType
	{
		/// <summary>
		/// Default is 0, the value Compile uses when no type is given.
		/// </summary>
		Default = 0,
		Executable = 1,
		ClassLibrary = 2,
	}
}
