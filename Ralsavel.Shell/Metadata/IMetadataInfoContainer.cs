namespace Ralsavel.Shell.Metadata
{
	/// <summary>
	/// Определяет методы получения информационного провайдера сущности метаданных.
	/// </summary>
	public partial interface IMetadataInfoContainer
	{
		/// <summary>
		/// Получает информационный провайдер.
		/// </summary>
		/// <returns>Информационный провайдер.</returns>
		IMetadataInfoProvider GetInfoProvider();
	}
}
