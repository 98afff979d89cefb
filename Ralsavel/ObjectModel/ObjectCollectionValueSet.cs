namespace Ralsavel.ObjectModel
{
	/// <summary>
	/// Представляет метод для установки значения внутри коллекции.
	/// </summary>
	public delegate void ObjectCollectionValueSet<in T>(T value);
}
