using System;

namespace Ralsavel.Shell.Console
{
	/// <summary>
	/// Предоставляет базовый класс для всех ConsoleWriter.
	/// </summary>
	public abstract class ConsoleWriter : ConsoleWorker
	{
		/// <summary>
		/// Записывает строку в перенаправленный стандартный выходной поток.
		/// </summary>
		protected abstract void write(string message, bool eoln);
		
		/// <summary>
		/// Инициализирует новый экземпляр класса ConsoleWriter.
		/// </summary>
		protected ConsoleWriter() { }
		
		/// <summary>
		/// Записывает строку в перенаправленный стандартный выходной поток.
		/// </summary>
		public void Write(string message, bool eoln)
		{
			// A null message is silently ignored rather than passed to write.
			if (!Object.ReferenceEquals(message, null)) write(message, eoln);
		}
		
		/// <summary>
		/// Записывает строку в перенаправленный стандартный выходной поток.
		/// </summary>
		public void Write(ConsoleOptions options, bool eoln, string message, params object[] arg)
		{
			// The disposal check comes first, so a disposed writer throws even when options is
			// null.
			CheckDisposed();
			
			if (Object.ReferenceEquals(options, null)) throw new ArgumentNullException("options");
			
			Write(ConsoleWorker.GetMessage(options, message, arg), eoln);
		}
	}
}
