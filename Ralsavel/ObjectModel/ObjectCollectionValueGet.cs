namespace Ralsavel.ObjectModel
{
	/// <summary>
	/// Представляет метод для получения значения внутри коллекции.
	/// </summary>
	public delegate T ObjectCollectionValueGet<out T>();
}
