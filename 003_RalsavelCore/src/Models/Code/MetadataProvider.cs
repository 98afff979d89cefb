/*
 * Write-only indexer that collects metadata: each assignment converts the value to a core type and
 * appends a setter, and a value that converts to null is dropped. Assigning the same name again
 * appends a second entry rather than replacing the first.
 */
using System;
using System.Data.Common;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.Models.Code
{
	[Serializable]
	public class MetadataProvider
	{
		public ObjectCollection<MetadataSetter> Setters { get; private set; }

		public object this[string name]
		{
			set
			{
				Object convertedValue = value.ConvertToCoreType();

				if (convertedValue == null)
					return;

				this.Setters.Add(new MetadataSetter { Name = name, Value = convertedValue });
			}
		}

		public MetadataProvider()
		{
			this.Setters = new ObjectCollection<MetadataSetter>();
		}
	}
}
