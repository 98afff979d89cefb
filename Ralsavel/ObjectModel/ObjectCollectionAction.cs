using System.Collections.Generic;

namespace Ralsavel.ObjectModel
{
	/// <summary>
	/// Представляет метод для обработки элементов внутри коллекции.
	/// </summary>
	public delegate void ObjectCollectionAction<in T>(IEnumerable<T>/*?*/ items);
}
