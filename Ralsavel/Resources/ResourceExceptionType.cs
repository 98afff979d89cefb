namespace Ralsavel.Resources
{
	/// <summary>
	/// Определяет типы исключения ресурса.
	/// </summary>
	public enum ResourceExceptionType
	{
		/// <summary>
		/// Неизвестный тип ошибки ресурса.
		/// </summary>
		Unknown,
		/// <summary>
		/// Ошибка индексатора для типов ресурса - массив.
		/// </summary>
		ValueIndexerError,
		/// <summary>
		/// Ошибка загрузки ресурса.
		/// </summary>
		LoadError,
		/// <summary>
		/// Ошибка сохранения ресурса.
		/// </summary>
		SaveError,
		/// <summary>
		/// Неверный тип ресурса.
		/// </summary>
		InvalidType,
		/// <summary>
		/// Ресурс в режиме только для чтения.
		/// </summary>
		ResourceReadOnly
	}
}
