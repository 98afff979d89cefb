using System;
using System.Collections;
using System.Collections.Generic;

namespace Ralsavel.ObjectModel
{
	/// <summary>
	/// Представляет коллекцию, в которой записи не поддерживаются.
	/// </summary>
	/// <typeparam name="T">Тип записей в коллекции.</typeparam>
	internal sealed class ItemsNotSupportedCollection<T> : Singleton<ItemsNotSupportedCollection<T>>, ICollection<T>
	{
		#region Dynamic members

		#region Construction and destruction

		/// <summary>
		/// Инициализирует новый экземпляр класса.
		/// </summary>
		private ItemsNotSupportedCollection() { }

		#endregion

		#endregion

		#region ICollection<T> Members

		/// <summary>
		/// Возвращает количество записей в коллекции.
		/// </summary>
		public int Count
		{
			// Always empty, for every T.
			get { return 0; }
		}

		/// <summary>
		/// Получает значение, указывающее, доступна ли для изменения коллекция.
		/// </summary>
		public bool IsReadOnly
		{
			// Reports read-only, so callers that honour ICollection<T> never reach the throwing
			// mutators below.
			get { return true; }
		}

		/// <summary>
		/// Определяет, содержится ли элемент в коллекции.
		/// </summary>
		/// <param name="item">Элемент, находиться ли который в коллекции.</param>
		/// <returns>Метод возвращает всегда False.</returns>
		public bool Contains(T item)
		{
			return false;
		}

		/// <summary>
		/// Копирует элементы коллекции, начиная с указанного индекса массива.
		/// </summary>
		/// <param name="array">Массив, в который необходимо скопировать элементы коллекции.</param>
		/// <param name="arrayIndex">Отсчитывающийся от нуля индекс в массиве, в котором начинается копирование.</param>
		public void CopyTo(T[] array, int arrayIndex)
		{ }

		/// <summary>
		/// Добавляет запись в коллекцию.
		/// </summary>
		/// <param name="item">Запись, добавляемая в коллекцию.</param>
		public void Add(T item)
		{
			// Every mutator throws NotSupportedException, including Clear on this already-empty
			// collection and Remove, which never returns False.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Очищает записи в коллекции.
		/// </summary>
		public void Clear()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Удаляет элемент из коллекции.
		/// </summary>
		/// <param name="item">Элемент, который необходимо удалить из коллекции.</param>
		/// <returns>Метод всегда выбрасывает NotSupportedException, так как записи не поддерживаются.</returns>
		public bool Remove(T item)
		{
			throw new NotSupportedException();
		}

		#endregion

		#region IEnumerable<T> Members

		/// <summary>
		/// Возвращает перечислитель коллекции.
		/// </summary>
		/// <returns>Метод возвращает перечислитель, не содержащий записей.</returns>
		public IEnumerator<T> GetEnumerator()
		{
			// Returns the shared empty enumerator singleton, so enumeration allocates nothing per
			// call.
			return Singleton<ItemsNotSupportedEnumerator<T>>.Instance;
		}

		#endregion

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			// The non-generic path delegates to the generic one, so both yield the same empty
			// enumerator.
			return GetEnumerator();
		}

		#endregion
	}
}
