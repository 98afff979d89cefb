namespace Ralsavel.Resources
{
	/// <summary>
	/// Представляет метод, который обрабатывает события отмены о коллекции ресурсов.
	/// </summary>
	/// <param name="sender">Объект источник события.</param>
	/// <param name="e">Аргументы отмены события.</param>
	public delegate void ResourceCollectionCancelEventHandler(object sender, ResourceCollectionCancelEventArgs e);
}
