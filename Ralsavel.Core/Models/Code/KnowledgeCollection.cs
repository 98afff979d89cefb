using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using Ralsavel.ObjectModel;

namespace Ralsavel.Core.Models.Code
{
	/// <summary>
	/// Представляет коллекцию <see cref="Knowledge"/>.
	/// </summary>
	/// <typeparam name="T">Тип коллекции</typeparam>
	[Serializable]
	[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public sealed class KnowledgeCollection<T> : ObjectKeyedCollection<string, T>, IKnowledgeCollection<T> where T : Knowledge
	{
		/// <summary>
		/// Создает экземпляр <see cref="KnowledgeCollection{T}"/>.
		/// </summary>
		/// <param name="items">Начальная коллекция для элементов.</param>
		public KnowledgeCollection(IEnumerable<T> items) : base(items) { }

		/// <summary>
		/// Создает экземпляр <see cref="KnowledgeCollection{T}"/>.
		/// </summary>
		public KnowledgeCollection() : this(null) { }

		/// <summary>
		/// Определяет, имеется ли в наличии элемент с именем <paramref name="name"/> в коллекции.
		/// </summary>
		/// <param name="name">Проверяемое имя <see cref="Knowledge.Name"/> элемента.</param>
		/// <returns>Значение <c>True</c> определяет, что есть элемент с именем <paramref name="name"/>, в ином случае
		/// результат <c>False</c>.</returns>
		public bool ContainsName(string name)
		{
			// Checked up front because the lambda below calls name.Equals and would otherwise fail
			// with a NullReferenceException.
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			// This is a linear scan with an ordinal, case-sensitive comparison, and it does not
			// use the key lookup.
			T result = this.FirstOrDefault<T>(item => name.Equals(item.Name));
			// T is a reference type, so default(T) is null; a match is any non-null item.
			return !ReferenceEquals(result, default(T));
		}

		/// <summary>
		/// Объявляет метод <see cref="Remove(Knowledge)"/> для реализации интерфейса <see cref="IKnowledgeCollection{T}"/>
		/// и вызывает метод <see cref="Remove(T)"/>.
		/// </summary>
		/// <param name="item">Удаляемый элемент.</param>
		/// <returns>Значение <c>True</c> определяет, что <paramref name="item"/> удален успешно, в ином случае
		/// результат <c>False</c>.</returns>
		bool IKnowledgeCollection<T>.Remove(Knowledge item) { return Remove((T)item); }

		/// <summary>
		/// Переключает ключ элемента <paramref name="item"/> на имя <paramref name="newName"/>; вызывается до смены имени.
		/// </summary>
		public void ChangeName(Knowledge item, string newName) { ChangeItemKey((T)item, newName); }

		/// <summary>
		/// В производном классе, извлекает ключ из указанного элемента.
		/// </summary>
		/// <param name="item">Элемент, из которого нужно извлечь ключ.</param>
		/// <returns>
		/// Ключ для указанного элемента.
		/// </returns>
		protected override string GetKeyForItem(T item)
		{
			// The key is Name, so ContainsName and the keyed lookup agree on which names count as
			// duplicates.
			return item.Name;
		}

		/// <summary>
		/// Проверяет состояние объекта.
		/// </summary>
		/// <remarks><para> Использует подход Object Invariants 2.25 Code Contracts.
		/// См. статью по адресу: http://channel9.msdn.com/Wikis/C9Lounge/Code_Contracts#section2.25 </para>
		/// <para> Этот метод описывает контракты объекта.
		/// См. статью по адресу: http://msdn.microsoft.com/ru-ru/library/system.diagnostics.contracts.contract.objectinvariant.aspx
		/// </para></remarks>
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
		[DebuggerNonUserCode, Conditional("CONTRACTS_FULL")]
		private void ObjectInvariant() { }
	}
}
