using System;

namespace Ralsavel.Shell.Console
{
	/// <summary>
	/// Определяет порядок высвобождения неуправляемых ресурсов окружения консоли.
	/// </summary>
	[Flags]
	public enum ConsoleDisposeFlags
	{
		/// <summary>
		/// Ресурсы потоков ввода и вывода консоли не высвобождение.
		/// </summary>
		None = 0,
		/// <summary>
		/// Высвободить ресурсы потока ввода.
		/// </summary>
		DisposeReader = 1,
		/// <summary>
		/// Высвободить ресурсы потока вывода.
		/// </summary>
		DisposeWriter = 2,
		/// <summary>
		/// Высвободить ресурсы потока ошибок.
		/// </summary>
		DisposeErrorWriter = 4,
		/// <summary>
		/// Высвободить ресурсы всех потоков консоли.
		/// </summary>
		DisposeAll = 1 | 2 | 4
	}
}
