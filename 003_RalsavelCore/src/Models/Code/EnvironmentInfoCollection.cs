/*
 * Keyed collection of environments whose key is the lower-cased name, so two names that differ
 * only in case count as the same key.
 */
using System;
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;
using Ralsavel.Shared;

namespace Ralsavel.Core.Models.Code
{
	[Serializable]
	public sealed class EnvironmentInfoCollection : ObjectKeyedCollection<string, EnvironmentInfo>
	{
		protected override string GetKeyForItem(EnvironmentInfo item)
		{
			Contract.Assert(item.Name != null, "item.Name != null");

			return item.Name.ToLower();
		}
	}
}
