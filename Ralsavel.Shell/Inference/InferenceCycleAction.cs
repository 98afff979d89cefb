namespace Ralsavel.Shell.Inference
{
	/// <summary>
	/// Действия по сигналу в рабочем цикле.
	/// </summary>
	public enum InferenceCycleAction
	{
		/// <summary>
		/// Предиакт подтвердился. Процесс перешел в состояние Executing, то есть было найдено конфликтное множество и выбрано правило.
		/// Необходимо обновить таймер и 
		/// сделать сигнал <see cref="ManagerRecord.ProcessInterrupt"/>, если это не было сделано ранее <see cref="ManagerRecord.ProcessInferenceResult"/>.
		/// </summary>
		Rollback,
		/// <summary>
		/// Предиакт подтвердился и конфликтное множество найдено, но не было выполнено. <see cref="ManagerRecord.ProcessInferenceResult"/> >= 0.
		/// Необходимо продолжить рабочий цикл.
		/// </summary>
		/// <remarks>
		/// Устанавливается поле и делается сигнал <see cref="ManagerRecord.ProcessInterrupt"/>
		/// </remarks>
		Proceed,
		/// <summary>
		/// Вывод считается успешным (предиакт подтвердился, конфликтное множество и правило было выполнено).
		/// Обновляется таймер и выставляется сигнал обработки с рабочего потока
		/// </summary>
		Success
	}
}
