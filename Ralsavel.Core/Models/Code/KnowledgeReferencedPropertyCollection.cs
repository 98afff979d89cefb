using System;

namespace Ralsavel.Core.Models.Code
{
	/// <summary>
	/// Представляет коллекцию <see cref="KnowledgeReferenced"/>.
	/// </summary>
	/// <remarks>Элементы с одинаковыми значениями свойства <see cref="KnowledgeReferenced.Knowledge"/>
	/// не могут находиться в одной коллекции.</remarks>
	[Serializable]
	public sealed class KnowledgeReferencedPropertyCollection
		: KnowledgeReferencedItemCollection<string, KnowledgeReferencedProperty>
	{
		/// <summary>
		/// Создает экземпляр <see cref="KnowledgeReferencedPropertyCollection"/>.
		/// </summary>
		/// <param name="accessProvider">Объект, задающий механизм остановки доступа к данному объекту.</param>
		/// <param name="referencedKnowledge">Связанное <see cref="Knowledge"/>.</param>
		internal KnowledgeReferencedPropertyCollection(
			Ralsavel.ObjectModel.FreezingAccessProvider accessProvider,
			Knowledge referencedKnowledge
		)
			: base(accessProvider, referencedKnowledge) { }


		/// <summary>
		/// Проверяет значение <paramref name="key"/> на валидность, и в случае неудачи выбрасывает исключение.
		/// </summary>		
		/// <param name="key">Проверяемый ключ.</param>
		protected override void CheckKey(string key)
		{
			// Only null is rejected; an empty or whitespace property name is still accepted as a
			// key.
			if (key == null)
			{
				throw new ArgumentNullException("key");
			}
		}

		/// <summary>
		/// При переопределении в производном классе, извлекает ключ из указанного элемента.
		/// </summary>
		/// <param name="item">Элемент, из которого нужно извлечь ключ.</param>
		/// <returns>
		/// Ключ для указанного элемента.
		/// </returns>
		protected override string GetKeyForItem(KnowledgeReferencedProperty item)
		{
			// Items are keyed by property name, so two items with the same PropertyName cannot
			// share one collection.
			return item.PropertyName;
		}

		/// <summary>
		/// При переопределении в производном классе, создает элемент из указанного ключа.
		/// </summary>
		/// <param name="key">Ключ для создаваемого элемента.</param>
		/// <param name="referencedKnowledge">Связанное <see cref="Knowledge"/>.</param>
		/// <returns>
		/// Элемент для указанного ключа.
		/// </returns>
		protected override KnowledgeReferencedProperty CreateItem(string key, Knowledge referencedKnowledge)
		{
			// The new item gets the collection's knowledge, so every item stays bound to the same
			// Knowledge as its collection.
			return new KnowledgeReferencedProperty(key, referencedKnowledge);
		}
	}
}
