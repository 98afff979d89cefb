using System.Collections.Generic;

namespace Ralsavel.Shell
{
	/// <summary>
	/// Коллекция сущностей <see cref="TriggerKnowledge"/>, определяющих и запускающих выполнение набора правил <see cref="RuleSet"/>.
	/// </summary>
	public sealed class TriggerKnowledgeCollection : KnowledgeCollection<TriggerKnowledge>
	{
		#region Конструкторы

		/// <summary>
		/// Создает экземпляр класса <see cref="TriggerKnowledgeCollection" />.
		/// </summary>
		/// <param name="items">Элементы добавляемые в коллекцию.</param>
		/// <param name="isReadOnly">Если значение данного параметра равно <c>true</c>, то коллекция только для чтения.</param>
		public TriggerKnowledgeCollection(IEnumerable<TriggerKnowledge> items = null, bool isReadOnly = false) : base(items, isReadOnly)
		{}

		#endregion
	}
}
