using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Ralsavel.Shared.Rules;

namespace Ralsavel.ObjectModel
{
	/// <summary>
	/// Представляет реестр объектов.
	/// </summary>
	/// <typeparam name="T">Тип объекта в реестре.</typeparam>
	public class ObjectRegistry<T>
		where T : ObjectRegistryItem
	{
		#region Static members

		/// <summary>
		/// Представляет собой объект для хранения зарегистрированного объекта и токена его извлечения.
		/// </summary>
		private class internalObjectRegistryItem
		{
			#region Dynamic members

			/// <summary>
			/// Not null-checked here; registerItem rejects a null item before this wrapper is
			/// built.
			/// </summary>
			private readonly T/*!*/ item;
			/// <summary>
			/// A fresh object per registration. Only its reference identity matters, so a token
			/// from one registration never matches another.
			/// </summary>
			private readonly object/*!*/ unregisterToken = new object();

			/// <summary>
			/// Возвращает объект.
			/// </summary>
			public T Item
			{
				get { return item; }
			}

			/// <summary>
			/// Возвращает токен, используемый для удаления объекта.
			/// </summary>
			public object UnregisterToken
			{
				get { return unregisterToken; }
			}

			#endregion

			#region Construction and destruction

			/// <summary>
			/// Инициализирует новый экземпляр класса с заданным объектом.
			/// </summary>
			/// <param name="item">Объект для хранения.</param>
			public internalObjectRegistryItem(T item)
			{
				this.item = item;
			}

		#endregion
		}

		/// <summary>
		/// Представляет собой коллекцию объектов internalObjectRegistryItem.
		/// </summary>
		private class internalObjectRegistryItemCollection : ObjectKeyedCollection<RegistryKey, internalObjectRegistryItem>
		{
			#region Dynamic members

			#region Construction and destruction

			/// <summary>
			/// Инициализирует новый экземпляр класса.
			/// </summary>
			public internalObjectRegistryItemCollection()
				: base(null, false)
			{
			}

			#endregion

			#region Methods

			/// <summary>
			/// При переопределении в производном классе извлекает ключ для указанного элемента.
			/// </summary>
			/// <param name="item">Элемент, для которого требуется получить ключ.</param>
			/// <returns>Ключ указанного элемента.</returns>
			protected override RegistryKey GetKeyForItem(internalObjectRegistryItem item)
			{
				// The registry key comes from the item itself, so two items whose Key is the same
				// share one slot.
				T registeredItem = item.Item;
				return registeredItem.Key;
			}

			#endregion

			#endregion
		}

		#endregion

		#region Dynamic members

		private readonly internalObjectRegistryItemCollection/*!*/ registerItems = new internalObjectRegistryItemCollection();

		/// <summary>
		/// Обеспечивает работу методов RegisterItem.
		/// </summary>
		/// <param name="item">Объект для регистрации.</param>
		/// <returns>Токен, который обязательно должен быть передан, для метода UnregisterItem.</returns>
		private object registerItem(/*!*/ T item)
		{
			// ReferenceEquals avoids any equality operator T may define.
			if(ReferenceEquals(item, null))
				throw new ArgumentNullException("item");
			internalObjectRegistryItem registerItem = new internalObjectRegistryItem(item);
			registerItems.Add(registerItem);
			// This token is the only way to remove the item. RegisterItem(T) drops it, so an item
			// registered that way cannot be passed to UnregisterItem.
			return registerItem.UnregisterToken;
		}

		/// <summary>
		/// Предоставляет базовую функциональность для получения исключения при отсутствии ключа.
		/// </summary>
		/// <param name="key">Проверяемый ключ.</param>
		private void checkObjectExistance(RegistryKey key)
		{
			// An unknown key raises RalsavelBaseException with type UnknownRegistryKey and the key
			// in the message.
			if(!registerItems.Contains(key))
				throw new RalsavelBaseException("UnknownRegistryKey", string.Format("Объект с ключом \"{0}\" отсутствует в реестре объектов.", key));
		}

		/// <summary>
		/// Обеспечивает работу методов UnregisterItem.
		/// </summary>
		/// <param name="key">Ключ.</param>
		/// <param name="unregisterToken">Токен удаления объекта.</param>
		private void unregisterItem(/*!*/ RegistryKey key, object unregisterToken)
		{
			// Order matters: token null check, key validation, existence check, token comparison,
			// and removal only after the stored token has been checked against the supplied one.
			if(ReferenceEquals(unregisterToken, null))
				throw new ArgumentNullException("unregisterToken");
			key.Validate();
			checkObjectExistance(key);

			internalObjectRegistryItem registerItem = registerItems[key];
			ObjectRegistryRules.ValidateUnregisterTokensEquality(registerItem.UnregisterToken, unregisterToken);

			registerItems.Remove(registerItem);
		}

		/// <summary>
		/// Получает количество объектов реестра.
		/// </summary>
		public int ItemsCount
		{
			get { return registerItems.Count; }
		}

		/// <summary>
		/// Возвращает объект по заданному ключу.
		/// </summary>
		/// <param name="key">Ключ, по которому необходимо получить объект.</param>
		public T/*!*/ this[RegistryKey key]
		{
			get
			{
				// Unlike TryGetItem, a missing key throws here instead of yielding null.
				key.Validate();
				checkObjectExistance(key);

				return registerItems[key].Item;
			}
		}

		#endregion

		#region Construction and destruction

		/// <summary>
		/// Инициализирует новый экземпляр класса.
		/// </summary>
		public ObjectRegistry()
		{
		}

		#endregion

		#region Methods
		
		/// <summary>
		/// Регистрирует объект в реестре объектов и возвращает токен его извлечения через параметр.
		/// </summary>
		/// <param name="item">Объект.</param>
		/// <param name="unregisterToken">Токен извлечения объекта.</param>
		public void RegisterItem(T/*!*/ item, out object unregisterToken)
		{
			unregisterToken = registerItem(item);
		}

		/// <summary>
		/// Регистрирует заданный объект в текущем реестре объектов.
		/// </summary>
		/// <param name="item">Объект для регистрации.</param>
		public void RegisterItem(T/*!*/ item)
		{
			registerItem(item);
		}

		/// <summary>
		/// Удаляет объект из реестра объектов по заданному ключу используя токен извлечения.
		/// </summary>
		/// <param name="key">Ключ объекта для извлечения из реестра.</param>
		/// <param name="unregisterToken">Токен извлечения объекта.</param>
		public void UnregisterItem(/*!*/ RegistryKey key, object unregisterToken)
		{
			unregisterItem(key, unregisterToken);
		}

		/// <summary>
		/// Получает объект с заданным ключом в реестре.
		/// </summary>
		/// <param name="key">Ключ, по которому будет получен объект.</param>
		/// <param name="item">По возвращении содержит объект реестра если найден с заданным ключом, иначе null.</param>
		/// <returns>Метод возвращает True если объект в реестре был найден, иначе False.</returns>
		public bool TryGetItem(RegistryKey key, out T item)
		{
			// Goes through ContainsKey, so the key gets the same Validate call as the indexer and
			// UnregisterItem.
			bool result = ContainsKey(key);
			// T is a reference type through the ObjectRegistryItem constraint, so null can mark
			// "not found".
			item = result ? registerItems[key].Item : null;
			return result;
		}

		/// <summary>
		/// Проверяет существует ли в реестре объекта объект с заданным ключом.
		/// </summary>
		/// <param name="key">Ключ проверки.</param>
		/// <returns>Метод возвращает True, если объект с заданным ключом существует, иначе False.</returns>
		public bool ContainsKey(RegistryKey key)
		{
			key.Validate();
			return registerItems.Contains(key);
		}

		#endregion
	}
}
