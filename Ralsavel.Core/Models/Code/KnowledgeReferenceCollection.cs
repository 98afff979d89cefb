using System;

using Ralsavel.ObjectModel;

namespace Ralsavel.Core.Models.Code
{
	/// <SummaryDef id="RalsavelCode.KnowledgeReferenceCollection">
	/// <AdditionalSummary>
	/// <para>Представляет типизованную коллекцию, содержащую элементы терминального класса <see cref="KnowledgeReference"/>. Данный класс не наследуется.</para>
	/// </AdditionalSummary>
	/// </SummaryDef>
	[Serializable]
	public sealed class KnowledgeReferenceCollection : KnowledgeReferencedItemCollection<Knowledge, KnowledgeReference>
	{
		/// <summary>
		/// <RalsavelCode.KnowledgeReferenceCollection/>
		/// </summary>
		internal KnowledgeReferenceCollection(FreezingAccessProvider accessProvider)
			: base(accessProvider, null)
		{
		}

		/// <summary>
		/// Вызывает метод при каждой проверке ключа <paramref name="key"/>. Ключ по умолчанию проверяется только на равенство <see langword="null"/> – если <paramref name="key"/> равен <see langword="null"/>, вызывается <see cref="ArgumentNullException"/>.
		/// </summary>
		/// <param name="key">Проверяемое значение.</param>
		protected override void CheckKey(Knowledge key)
		{
			// Only null is refused. Duplicate keys, if any are checked, are handled by the base
			// collection.
			if (key == null)
				throw new ArgumentNullException("key");
		}

		/// <summary>
		/// Возвращает текущее значение индекса в виде знака знания указанного объекта <paramref name="item"/>.
		/// </summary>
		protected override Knowledge GetKeyForItem(KnowledgeReference item)
		{
			// Each reference is keyed by its own Knowledge, so a knowledge item can appear at most
			// once if the base collection enforces unique keys.
			return item.Knowledge;
		}

		/// <summary>
		/// Создаёт новый объект <see cref="KnowledgeReference"/> из указанного объекта.
		/// </summary>
		///<param name="key">Объект <see cref="Knowledge"/>, присваиваемый наследуемому наследуемым объектом <see cref="Reference"/> свойству <see cref="KnowledgeReference.Knowledge">Knowledge</see>.</param>
		/// <returns>Полученный объект возвращается при успешном создании; иначе метод вернёт значение <see langword="null"/>.</returns>
		protected override KnowledgeReference CreateItem(Knowledge key, Knowledge referencedKnowledge)
		{
			// The second parameter, referencedKnowledge, is not used. The new reference shares
			// this collection's access provider.
			return new KnowledgeReference(AccessProvider, key);
		}
	}
}
