namespace Ralsavel.Resources
{
	/// <summary>
	/// Представляет метод, который обрабатывает события отмены о ресурсе для коллекции.
	/// </summary>
	/// <param name="sender">Объект источник события.</param>
	/// <param name="e">Аргументы отмены события.</param>
	public delegate void ResourceCancelEventHandler(object sender, ResourceCancelEventArgs e);
}
