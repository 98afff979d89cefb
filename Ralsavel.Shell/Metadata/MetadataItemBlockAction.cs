namespace Ralsavel.Shell.Metadata
{
	/// <summary>
	/// Метод блокированного действия с <see cref="IMetadataItem"/>, предназначен для вхождения в очередь окружения.
	/// </summary>
	public delegate void MetadataItemBlockAction();
}
