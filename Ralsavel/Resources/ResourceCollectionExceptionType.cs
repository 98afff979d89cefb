namespace Ralsavel.Resources
{
	/// <summary>
	/// Определяет типы исключения коллекции ресурсов.
	/// </summary>
	public enum ResourceCollectionExceptionType
	{
		/// <summary>
		/// Неизвестный тип ошибки ресурса.
		/// </summary>
		Unknown,
		/// <summary>
		/// Коллекция в режиме только для чтения.
		/// </summary>
		CollectionReadOnly,
		/// <summary>
		/// Ошибка загрузки коллекции ресурсов.
		/// </summary>
		LoadError,
		/// <summary>
		/// Ошибка загрузки - не верен CRC данных.
		/// </summary>
		LoadCrcError,
		/// <summary>
		/// Ошибка сохранения.
		/// </summary>
		SaveError,
		/// <summary>
		/// Неверный идентификатор ресурса.
		/// </summary>
		InvalidResourceId,
		/// <summary>
		/// Неверный идентификатор коллекции ресурсов.
		/// </summary>
		InvalidCollectionId,
		/// <summary>
		/// Значение коллекции ресурсов имеет неверный аргумент.
		/// </summary>
		InvalidArgument,
		/// <summary>
		/// Неверное присваивание элемента в коллекции ресурсов.
		/// </summary>
		InvalidAssignment,
		/// <summary>
		/// Неверный путь.
		/// </summary>
		InvalidPath
	}
}
