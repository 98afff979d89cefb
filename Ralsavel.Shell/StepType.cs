namespace Ralsavel.Shell
{
	/// <summary>
	/// Типы шагов вывода.
	/// </summary>
	public enum StepType
	{
		/// <summary>
		/// Шаг является шагом инициализации.
		/// </summary>
		Initialization,
		/// <summary>
		/// Шаг является шагом непосредственного вывода.
		/// </summary>
		/// <remarks>
		/// Диалог считается инициализированным при переходе на <see cref="StepType.Inference"/>.
		/// Откат до состояния диалога не производится.
		/// </remarks>
		Inference,
		/// <summary>
		/// Шаг является шагом завершения диалога.
		/// </summary>
		Completion,
		/// <summary>
		/// Шаг является шагом перезапуска.
		/// </summary>
		/// <remarks>
		/// Предыдущие <see cref="StepType.Inference"/> и шаг перезапуска до будущего <see cref="StepType.Inference"/>
		/// удаляются из истории выполнения системы.
		/// </remarks>
		Restart
	}
}
