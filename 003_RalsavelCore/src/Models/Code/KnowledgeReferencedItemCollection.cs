using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.Models.Code
{
	/// <summary>
	/// A keyed set of items that refer to one knowledge item. Its inner collection can be frozen
	/// through the access provider, which makes it read-only.
	/// </summary>
	[Serializable]
	[ContractClass(typeof(KnowledgeReferencedItemCollectionContract))]
	public abstract class KnowledgeReferencedItemCollection<TKey, TItem> : IEnumerable<TItem>
	{
		[Serializable]
		private sealed class freezableInnerKeyedCollection : FreezableAccessKeyedCollection<TKey, TItem>
		{
			private readonly Func<TItem, TKey> getKeyForItemFunc;

			/// <summary>
			/// Computed from the current Items on every enumeration, so it reflects later changes
			/// to the collection.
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
				get { return default(FreezingAccessProvider); }
			}

			public freezableInnerKeyedCollection(FreezingAccessProvider accessProvider, Func<TItem, TKey> getKeyForItemFunc)
				: base(accessProvider)
			{
				// The key function is required because the keyed collection calls GetKeyForItem
				// for every item it adds.
				Contract.Requires(getKeyForItemFunc != null);
			}

			protected override TKey GetKeyForItem(TItem item)
			{
				return default(TKey);
			}
		}

		private readonly Knowledge referencedKnowledge;
		private readonly freezableInnerKeyedCollection innerCollection;

		protected abstract void CheckKey(TKey key);
		protected abstract TKey GetKeyForItem(TItem item);
		/// <summary>
		/// Called by AddOrGet only when the key is absent, so each key gets exactly one item.
		/// </summary>
		protected abstract TItem CreateItem(TKey key, Knowledge referencedKnowledge);

		protected FreezingAccessProvider AccessProvider
		{
			get { return default(FreezingAccessProvider); }
		}

		public int Count
		{
			get { return 0; }
		}

		public IEnumerable<TKey> Keys
		{
			get { return null; }
		}

		public TItem this[TKey key]
		{
			get { return default(TItem); }
		}

		/// <summary>
		/// referencedKnowledge is optional; when it is omitted, CreateItem receives null.
		/// </summary>
		protected KnowledgeReferencedItemCollection(FreezingAccessProvider accessProvider, Knowledge referencedKnowledge = null)
		{
		}

		private TItem addOrGetItem(TKey key) => AddOrGet(key);

		public TItem AddOrGet(TKey key)
		{
			return default(TItem);
		}

		/// <summary>
		/// Returns one item for each key in the order given. A repeated key gives the same item
		/// again instead of a second copy.
		/// </summary>
		public TItem[] AddOrGetRange(IEnumerable<TKey> keys)
		{
			return null;
		}

		public void Clear()
		{
		}

		public Boolean Contains(TKey key)
		{
			return false;
		}

		public Boolean Remove(TKey key)
		{
			return false;
		}

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

		public IEnumerator<TItem> GetEnumerator()
		{
			return null;
		}
	}
}
