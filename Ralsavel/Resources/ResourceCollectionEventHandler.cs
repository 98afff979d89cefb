namespace Ralsavel.Resources
{
	/// <summary>
	/// Представляет метод, который обрабатывает события о коллекции ресурсов.
	/// </summary>
	/// <param name="sender">Объект источник события.</param>
	/// <param name="e">Аргументы события.</param>
	public delegate void ResourceCollectionEventHandler(object sender, ResourceCollectionEventArgs/*!*/ e);
}
