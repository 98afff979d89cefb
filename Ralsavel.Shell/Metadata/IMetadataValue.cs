namespace Ralsavel.Shell.Metadata
{
	/// <summary>
	/// Определяет дополнительные необходимые методы и свойства значения метаданных.
	/// </summary>
	public interface IMetadataValue
	{
		/// <summary>
		/// Получает наименование значения.
		/// </summary>
		string Name { get; }
		/// <summary>
		/// Получает объект данного значения.
		/// </summary>
		object Value { get; }
	}
}
