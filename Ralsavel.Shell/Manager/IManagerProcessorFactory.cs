using System.Collections.Generic;

namespace Ralsavel.Shell.Manager
{
	/// <summary>
	/// Фабрика, создающая и инициализирующая <see cref="ManagerProcessor"/>.
	/// </summary>
	public interface IManagerProcessorFactory
	{
		/// <summary>
		/// Создает и инициализирует экземпляр класса <see cref="ManagerProcessor" />.
		/// </summary>
		/// <param name="records">Последовательность записей.</param>
		/// <returns>Шаблон-процессор менеджера.</returns>
		ManagerProcessor CreateManagerProcessor(IEnumerable<ManagerRecord> records);
	}
}
