using System;

namespace Ralsavel.Shell.Console
{
	/// <summary>
	/// Реализует консоль с дополнительными логическими методами ввода и вывода.
	/// </summary>
	public interface IConsole : IConsoleMethods, IDisposable, IResettable, ICloneable
	{
		/// <summary>
		/// Получает параметры консоли.
		/// </summary>
		ConsoleOptions Options { get; }
	}
}
