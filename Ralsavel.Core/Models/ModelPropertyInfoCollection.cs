/*
 * Indexes model properties by their Name, so lookups such as Contains and the string indexer work
 * by property name.
 */
using System.Collections.Generic;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.Models
{
	/// <summary>
	/// Предоставляет коллекцию проиндексированных по имени свойств модели.
	/// </summary>
	public sealed class ModelPropertyInfoCollection : ObjectKeyedCollection<string, ModelPropertyInfo>
	{

		internal ModelPropertyInfoCollection(IEnumerable<ModelPropertyInfo> items = null) : base(items, true) {}

		protected override string GetKeyForItem(ModelPropertyInfo item)
		{
			return item.Name;
		}

	}

}
