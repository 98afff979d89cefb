using System;

namespace Ralsavel.Shell.Console
{
	/// <summary>
	/// Предоставляет базовый класс для всех ConsoleReader.
	/// </summary>
	public abstract class ConsoleReader : ConsoleWorker
	{
		/// <summary>
		/// Считывает строку из перенаправленного стандартного входного потока.
		/// </summary>
		protected abstract string read(string message);
		/// <summary>
		/// Считывает значение указанного типа из перенаправленного стандартного входного потока.
		/// </summary>
		protected abstract VariableValue readValue(ConsoleOptions options, VariableType variableType, string message, params object[] arg);
		
		/// <summary>
		/// Инициализирует новый экземпляр класса ConsoleReader.
		/// </summary>
		protected ConsoleReader() { }
		
		/// <summary>
		/// Считывает строку из перенаправленного стандартного входного потока.
		/// </summary>
		public string Read(string message)
		{
			// Unlike the formatting overload, this one does not check whether the reader has been
			// disposed.
			return read(message);
		}
		
		/// <summary>
		/// Считывает значение указанного типа из перенаправленного стандартного входного потока.
		/// </summary>
		public VariableValue ReadValue(ConsoleOptions options, VariableType variableType, string message, params object[] arg)
		{
			// Both arguments are checked here so that implementations of readValue can rely on
			// them being non-null.
			if (Object.ReferenceEquals(options, null)) throw new ArgumentNullException("options");
			if (Object.ReferenceEquals(variableType, null)) throw new ArgumentNullException("variableType");
			
			return readValue(options, variableType, message, arg);
		}
		
		/// <summary>
		/// Считывает строку из перенаправленного стандартного входного потока.
		/// </summary>
		public string Read(ConsoleOptions options, string message, params object[] arg)
		{
			// The disposal check runs before argument checks, so a disposed reader throws
			// ObjectDisposedException even when options is null.
			CheckDisposed();
			
			if (Object.ReferenceEquals(options, null)) throw new ArgumentNullException("options");
			
			return Read(ConsoleWorker.GetMessage(options, message, arg));
		}
	}
}
