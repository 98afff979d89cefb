namespace Ralsavel.Resources
{
	/// <summary>
	/// Представляет метод для обработки элементов внутри ресурса.
	/// </summary>
	public delegate void ResourceCollectionAction(ResourceCollection/*!*/ collection, Identifier/*!*/ key);
}
