/*
 * Keyed collection whose items are created on demand from keys, each tied to the same referenced
 * knowledge. Subclasses decide how a key is checked, how a key is read from an item and how an
 * item is built. Every public operation that takes a key runs CheckKey first. Items are stored in
 * a private freezable keyed collection, which gets its access provider from the constructor and
 * its key-reading function from the subclass.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.Models.Code
{
	[Serializable]
	[ContractClass(typeof(KnowledgeReferencedItemCollectionContract))]
	public abstract class KnowledgeReferencedItemCollection<TKey, TItem> : IEnumerable<TItem>
	{
		[Serializable]
		private sealed class freezableInnerKeyedCollection : FreezableAccessKeyedCollection<TKey, TItem>
		{
			/// <summary>
			/// Holds the outer collection's GetKeyForItem, so the keyed base class resolves keys by
			/// the subclass rule.
			/// </summary>
			private readonly Func<TItem, TKey> getKeyForItemFunc;

			/// <summary>
			/// Yields keys in item order, recomputing each one from its item on every enumeration
			/// instead of storing it.
			/// </summary>
			public IEnumerable<TKey> Keys
			{
				get
				{
					foreach (var item in Items)
					{
						yield return GetKeyForItem(item);
					}
				}
			}

			public FreezingAccessProvider AccessProvider
			{
				get { return base.AccessProvider; }
			}

			public freezableInnerKeyedCollection(FreezingAccessProvider accessProvider, Func<TItem, TKey> getKeyForItemFunc)
				: base(accessProvider)
			{
				Contract.Requires(getKeyForItemFunc != null);

				this.getKeyForItemFunc = getKeyForItemFunc;
			}

			protected override TKey GetKeyForItem(TItem item)
			{
				return getKeyForItemFunc(item);
			}
		}

		private readonly Knowledge referencedKnowledge;
		private readonly freezableInnerKeyedCollection innerCollection;

		protected abstract void CheckKey(TKey key);
		protected abstract TKey GetKeyForItem(TItem item);
		protected abstract TItem CreateItem(TKey key, Knowledge referencedKnowledge);

		protected FreezingAccessProvider AccessProvider
		{
			get { return innerCollection.AccessProvider; }
		}

		public int Count
		{
			get { return innerCollection.Count; }
		}

		/// <summary>
		/// True when the collection holds at least one item.
		/// </summary>
		public Boolean IsNonEmpty
		{
			get { return innerCollection.Count > 0; }
		}

		public IEnumerable<TKey> Keys
		{
			get { return innerCollection.Keys; }
		}

		/// <summary>
		/// Unlike AddOrGet, the indexer never creates an item; an absent key is left to the inner
		/// collection's indexer.
		/// </summary>
		public TItem this[TKey key]
		{
			get
			{
				CheckKey(key);
				return innerCollection[key];
			}
		}

		protected KnowledgeReferencedItemCollection(FreezingAccessProvider accessProvider, Knowledge referencedKnowledge = null)
		{
			this.referencedKnowledge = referencedKnowledge;
			// Only binds the delegate here; GetKeyForItem runs later, whenever the inner
			// collection needs a key.
			this.innerCollection = new freezableInnerKeyedCollection(accessProvider, GetKeyForItem);
		}

		private TItem addOrGetItem(TKey key) => AddOrGet(key);

		public TItem AddOrGet(TKey key)
		{
			CheckKey(key);

			// Returning the existing item keeps keys unique: a second AddOrGet with the same key
			// gives back the first item and creates nothing.
			if (innerCollection.Contains(key))
			{
				return innerCollection[key];
			}

			// Every new item receives the same referenced knowledge, which is null when the
			// constructor was given none.
			TItem item = CreateItem(key, referencedKnowledge);
			innerCollection.Add(item);
			return item;
		}

		/// <summary>
		/// Duplicate keys are accepted and map to the same item. For keys a, b, a, the array holds
		/// three entries whose first and last are the same item, and the collection grows by only
		/// two.
		/// </summary>
		public TItem[] AddOrGetRange(IEnumerable<TKey> keys)
		{
			Contract.Requires<ArgumentNullException>(keys != null);

			var items = new List<TItem>();
			foreach (TKey key in keys)
			{
				items.Add(addOrGetItem(key));
			}
			return items.ToArray();
		}

		public void Clear()
		{
			innerCollection.Clear();
		}

		public Boolean Contains(TKey key)
		{
			CheckKey(key);
			return innerCollection.Contains(key);
		}

		public Boolean Remove(TKey key)
		{
			CheckKey(key);
			return innerCollection.Remove(key);
		}

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

		public IEnumerator<TItem> GetEnumerator()
		{
			return innerCollection.GetEnumerator();
		}
	}
}
