/*
 * Plain serializable name and value pair that MetadataProvider appends.
 */
using System;

namespace Ralsavel.Core.Models.Code
{
	[Serializable]
	public sealed class MetadataSetter
	{
		public string Name { get; set; }
		public object Value { get; set; }
	}
}
