namespace Ralsavel.Shell
{
	/// <summary>
	/// Специализированная модель реагирования окружения системы.
	/// Используется для запуска процесса из одного шага вывода.
	/// </summary>
	public interface ITrigger
	{
		/// <summary>
		/// Получает значение, которое должен выполнить метод<see cref="ITrigger.Response(ShellEnvironment)"/> для запуска вывода.
		/// </summary>
		bool ExpectedResult { get; }
		/// <summary>
		/// Выполняет проверку условия <see cref="ITrigger"/>.
		/// </summary>
		///  <param name="environment">Окружение системы.</param>
		/// <returns>Возвращает значение условия.</returns>
		bool Response(ShellEnvironment environment);
		/// <summary>
		/// Выполняет принудительную проверку условия.
		/// </summary>
		///  <param name="environment">Окружение системы.</param>
		/// <exception cref="InferenceFailException">Невозможно продолжить вывод.</exception>
		/// <exception cref="NullReferenceException">Не распознан результат проверки.</exception>
		void Check(ShellEnvironment environment);
	}
}
