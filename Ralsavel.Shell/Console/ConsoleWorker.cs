using System;

namespace Ralsavel.Shell.Console
{
	/// <summary>
	/// Предоставляет базовый класс для всех ConsoleWorker.
	/// </summary>
	public abstract class ConsoleWorker
	{
		/// <summary>
		/// Получает значение, указывающее, был ли ConsoleWorker удалён.
		/// </summary>
		protected bool isDisposed { get; private set; }
		
		/// <summary>
		/// Проверяет, был ли ConsoleWorker уже удалён, и в этом случае генерирует исключение.
		/// </summary>
		protected void CheckDisposed()
		{
			if (isDisposed) throw new ObjectDisposedException(this.GetType().Name);
		}
		
		/// <summary>
		/// Освобождает ресурсы, занятые ConsoleWorker.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			isDisposed = true;
		}
		
		/// <summary>
		/// Инициализирует новый экземпляр класса ConsoleWorker.
		/// </summary>
		protected ConsoleWorker() { }
		
		/// <summary>
		/// Подготавливает массив аргументов к использованию при генерации сообщения.
		/// </summary>
		public static void SetupArguments(ConsoleOptions usingOptions, object[] arg)
		{
			// Converts the array in place, so the caller's array holds strings afterwards.
			for (int i = 0; i < arg.Length; i++)
			{
				object argItem = arg[i];
				
				// Only these three types are converted; any other argument is left for
				// String.Format to format as usual.
				if (argItem is VariableValue)
				{
					VariableValue valueToConvert = (VariableValue)argItem;
					string newValue = usingOptions.GetValueString(valueToConvert);
					
					arg[i] = newValue;
					continue;
				}
				
				if (argItem is VariableVersion)
				{
					VariableVersion versionToConvert = (VariableVersion)argItem;
					string newValue = usingOptions.GetVersionString(versionToConvert);
					
					arg[i] = newValue;
					continue;
				}
				
				if (argItem is VariableCustomValue)
				{
					VariableCustomValue customValueToConvert = (VariableCustomValue)argItem;
					string newValue = usingOptions.GetCustomValueString(customValueToConvert);
					
					arg[i] = newValue;
					continue;
				}
			}
		}
		
		/// <summary>
		/// Возвращает сгенерированное диалоговое сообщение.
		/// </summary>
		public static string GetMessage(ConsoleOptions options, string message, params object[] arg)
		{
			// With no arguments the message is returned unformatted, so literal braces in it do
			// not cause a format exception.
			bool messageNotFound = Object.ReferenceEquals(arg, null) || (arg.Length == 0);
			  // A null message becomes an empty string, so the result is never null.
			  string resultMessage = Object.ReferenceEquals(message, null) ? String.Empty : message;
			
			if (messageNotFound || (resultMessage.Length == 0)) return resultMessage;
			else
			{
				SetupArguments(options, arg);
				// The placeholders in the message must match the argument count, or String.Format
				// throws FormatException.
				return String.Format(resultMessage, arg);
			}
		}
	}
}
