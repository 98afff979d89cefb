using System;

namespace Ralsavel.Shell.Console
{
	/// <summary>
	/// Представляет соединитель с консолью оболочки, который просто игнорирует любые
	/// выводимые сообщения. Класс не наследуется.
	/// </summary>
	public sealed class ConsoleFakeWriter : ConsoleWriter
	{
		/// <summary>
		/// Инициализирует новый экземпляр класса ConsoleFakeWriter.
		/// </summary>
		public ConsoleFakeWriter() : base()
		{
		}

		/// <summary>
		/// Every message is dropped, so output through this writer has no effect.
		/// </summary>
		protected override void write(string message, bool eoln)
		{
		}
	}
}
