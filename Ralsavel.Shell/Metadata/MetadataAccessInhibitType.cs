namespace Ralsavel.Shell.Metadata
{
	/// <summary>
	/// Типы запрещения доступа провайдеру для записи или чтения.
	/// </summary>
	public enum MetadataAccessInhibitType
	{
		/// <summary>
		/// Запрет только записи в провайдер.
		/// </summary>
		ReadOnly,
		/// <summary>
		/// Запрет только чтения из провайдера.
		/// </summary>
		WriteOnly,
		/// <summary>
		/// Запрет записи и чтения из провайдера.
		/// </summary>
		ReadAndWrite
	}
}
