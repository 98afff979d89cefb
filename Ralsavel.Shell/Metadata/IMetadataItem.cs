namespace Ralsavel.Shell.Metadata
{
	/// <summary>
	/// Определяет дополнительные необходимые методы и свойства сущности метаданных.
	/// </summary>
	public interface IMetadataItem : IMetadataInfoContainer
	{
		/// <summary>
		/// Получает уникальное наименование информации.
		/// </summary>
		string Name { get; }
		/// <summary>
		/// Ограничивает количество значений информации согласно заданному пределу.
		/// </summary>
		/// <returns>
		/// Количество элементов, необходимых для удаления для соблюдения ограниченности количества значений информации.
		/// </returns>
		int LimitValues();
	}
}
