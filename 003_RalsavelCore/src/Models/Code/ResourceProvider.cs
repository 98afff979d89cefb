/*
 * Works like MetadataProvider, but each resource also records the full type name of its converted
 * value, such as System.String for a string. Values that convert to null are dropped, and repeated
 * names append new entries.
 */
using System;
using System.Data.Common;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.Models.Code
{
	[Serializable]
	public class ResourceProvider
	{
		public ObjectCollection<ResourceSetter> Setters { get; private set; }

		public object this[string name]
		{
			set
			{
				Object convertedValue = value.ConvertToCoreType();

				if (convertedValue == null)
					return;

				this.Setters.Add(
					new ResourceSetter { Name = name, Type = convertedValue.GetType().FullName, Value = convertedValue });
			}
		}

		public ResourceProvider()
		{
			this.Setters = new ObjectCollection<ResourceSetter>();
		}
	}
}
