namespace Ralsavel.Resources
{
	/// <summary>
	/// Определяет типы исключения системы ресурсов.
	/// </summary>
	public enum ResourceSystemExceptionType
	{
		/// <summary>
		/// Неизвестный тип ошибки системы ресурсов.
		/// </summary>
		Unknown,
		/// <summary>
		/// Ошибка загрузки коллекции ресурсов.
		/// </summary>
		LoadError,
		/// <summary>
		/// Ошибка загрузки - не верен CRC данных.
		/// </summary>
		LoadCrcError,
		/// <summary>
		/// Ошибка сохранения ресурса или ресурса из коллекции.
		/// </summary>
		SaveError
	}
}
