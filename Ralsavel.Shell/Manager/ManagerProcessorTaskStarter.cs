using System.Threading;

namespace Ralsavel.Shell.Manager
{
	/// <summary>
	/// Запускает задачу менеджера.
	/// </summary>
	public sealed class ManagerProcessorTaskStarter
	{
		private Thread taskThread;

		#region Конструкторы

		/// <summary>
		/// Создает экземпляр класса <see cref="ManagerProcessorTaskStarter"/>.
		/// </summary>
		/// <param name="taskThread">Поток задачи менеджера.</param>
		public ManagerProcessorTaskStarter(Thread taskThread)
		{
			this.taskThread = taskThread;
		}

		#endregion

		#region Методы

		/// <summary>
		/// Запускает поток задачи менеджера.
		/// </summary>
		/// <returns>
		/// Возвращает <see langword="true"/>, если поток задачи запущен успешно,
		/// <see langword="false"/> - в противном случае.
		/// </returns>
		public bool StartTask()
		{
			// The thread is started at most once: after Start the reference is cleared, so later
			// calls return false instead of throwing ThreadStateException.
			if (!object.ReferenceEquals(taskThread, null))
			{
				taskThread.Start();
				// Clearing the reference marks the task as started; a null thread passed to the
				// constructor makes StartTask return false from the first call.
				taskThread = null;
				return true;
			}
			return false;
		}

		#endregion
	}
}
