namespace Ralsavel.Resources
{
	/// <summary>
	/// Определяет типы исключения идентификатора.
	/// </summary>
	public enum IdentifierExceptionType
	{
		/// <summary>
		/// Неизвестный тип ошибки идентификатора.
		/// </summary>
		Unknown,
		/// <summary>
		/// Неверный идентификатор.
		/// </summary>
		InvalidId,
		/// <summary>
		/// Неверная маска.
		/// </summary>
		InvalidMask,
		/// <summary>
		/// Неверный путь.
		/// </summary>
		InvalidPath,
		/// <summary>
		/// Неверный путь с маской.
		/// </summary>
		InvalidMaskedPath
	}
}
