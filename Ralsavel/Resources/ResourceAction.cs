namespace Ralsavel.Resources
{
	/// <summary>
	/// Представляет метод для обработки ресурсов внутри коллекции.
	/// </summary>
	public delegate void ResourceAction(Resource/*!*/ resource, ResourceCollection/*!*/ collection, Identifier/*!*/ key);
}
