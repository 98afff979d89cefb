/*
 * Keyed collection of knowledge items indexed by their exact Name. ContainsName goes through
 * WeakKeyProvider, and the interface Remove casts with as, so an item of another type is passed on
 * as null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;
using Ralsavel.Shared;

namespace Ralsavel.Core.Models.Code
{
	[Serializable]
	public sealed class KnowledgeCollection<T> :
		ObjectKeyedCollection<string, T>, IKnowledgeCollection<T> where T : Core.Models.Code.Knowledge
	{
		public bool ContainsName(string name)
		{
			return WeakKeyProvider.Contains(this, name);
		}

		protected override string GetKeyForItem(T item)
		{
			return item.Name;
		}

		bool IKnowledgeCollection<T>.Remove(Knowledge item)
		{
			return base.Remove(item as T);
		}
	}
}
