namespace Ralsavel.Resources
{
	/// <summary>
	/// Определяет типы исключения произвольного ресурса.
	/// </summary>
	public enum CustomResourceExceptionType
	{
		/// <summary>
		/// Неизвестный тип ошибки произвольного ресурса.
		/// </summary>
		Unknown,
		/// <summary>
		/// Ошибка поставщика произвольного ресурса.
		/// </summary>
		CustomResourceProvider,
		/// <summary>
		/// Неизвестный произвольный ресурс.
		/// </summary>
		UnknownCustomResource
	}
}
