using System.Collections;
using System.Collections.Generic;
using Ralsavel.ObjectModel;

namespace Ralsavel.Shell
{
	/// <summary>
	/// Представляет абстрактный класс коллекции знаний.
	/// </summary>
	public abstract class KnowledgeCollection<T> : ObjectKeyedCollection<string, T>, IResettable
		where T : Knowledge
	{
		/// <summary>
		/// Создает экземпляр KnowledgeCollection из указанной последовательности элементов и открытым/закрытым доступом на запись.
		/// </summary>
		/// <param name="items">Коллекция, элементы которой копируются в только что создаваемый объект KeyedCollection.</param>
		/// <param name="isReadOnly">Является ли коллекция открытой (true)/закрытой (false) на запись.</param>
		public KnowledgeCollection(IEnumerable<T> items = null, bool isReadOnly = false)
			: base(items, isReadOnly)
		{
		}

		/// <summary>
		/// Checks every item in enumeration order; the first item that throws stops the pass and
		/// leaves later items unchecked.
		/// </summary>
		internal void Check()
		{
			foreach (T knowledge in this)
			{
				knowledge.Check();
			}
		}

		/// <summary>
		/// Only items that implement IResettable are reset; all others are skipped silently, so an
		/// empty collection does nothing.
		/// </summary>
		public void Reset()
		{
			foreach (T knowledge in this)
			{
				IResettable resettable = knowledge as IResettable;

				if (!ReferenceEquals(resettable, null))
				{
					resettable.Reset();
				}
			}
		}

		/// <summary>
		/// Извлекает ключ из указанного элемента.
		/// </summary>
		/// <param name="item">Элемент, из которого требуется извлечь ключ.</param>
		/// <returns>Ключ для указанного элемента.</returns>
		protected override string GetKeyForItem(T item)
		{
			return item.Name;
		}
	}
}
