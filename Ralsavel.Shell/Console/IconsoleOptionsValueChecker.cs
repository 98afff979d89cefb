namespace Ralsavel.Shell.Console
{
	/// <summary>
	/// Реализует методы для проверки опций консоли.
	/// </summary>
	public interface IConsoleOptionsValueChecker
	{
		/// <summary>
		/// Проверяет корректность значения аргумента.
		/// </summary>
		/// <param name="name">Имя аргумента.</param>
		/// <param name="value">Значение аргумента.</param>
		/// <returns>Возвращает скорректированное значение аргумента.</returns>
		object GetCheckedValue(string name, object value);
	}
}
