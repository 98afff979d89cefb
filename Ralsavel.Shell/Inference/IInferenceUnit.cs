namespace Ralsavel.Shell.Inference
{
	/// <summary>
	/// Реализует интерфейс для выполнения процесса вывода программной системы.
	/// </summary>
	public interface IInferenceUnit
	{
		/// <summary>
		/// Получает окружение программной системы.
		/// </summary>
		ShellEnvironment Environment { get; }
		/// <summary>
		/// Получает идентификатор инференс-машины.
		/// </summary>
		int ContextId { get; }
		/// <summary>
		/// Выполняет один цикл работы машины вывода.
		/// В случае успешного окончания процесса возвращается значение <c>true</c>,
		/// в случае неудачи или повторения обработки предиката возвращается <c>false</c>.
		/// <param name="ProcessInference"/> возвращает то же значение, что и
		/// методы <see cref="ShellEnvironment.Inference()"/> и <see cref="ShellEnvironment.IterativeInference()"/>.
		/// </summary>
		/// <returns>
		/// Возвращает <c>true</c>, если процесс вывода завершился успешно.
		/// В противном случае возвращает <c>false</c>.
		/// </returns>
		[KnowledgeExecutionProhibited]
		bool ProcessInference();
	}
}
