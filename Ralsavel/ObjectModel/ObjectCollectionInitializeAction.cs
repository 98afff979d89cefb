namespace Ralsavel.ObjectModel
{
	/// <summary>
	/// Представляет метод для инициализации коллекции.
	/// </summary>
	public delegate void ObjectCollectionInitializeAction();
}
