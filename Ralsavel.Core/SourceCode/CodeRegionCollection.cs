/*
 * Unique collection of code regions. It can produce a read-only copy, extract each region's text
 * from a source string, and find the regions that contain a position.
 */
using System.Collections.Generic;
using System.Linq;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.SourceCode
{
	public sealed class CodeRegionCollection<T> : UniqueObjectCollection<T>
		where T : CodeRegion
	{
		public CodeRegionCollection(IEnumerable<T> items = null, bool isReadOnly = false)
			: base(items, isReadOnly, false)
		{
		}

		/// <summary>
		/// The copy holds each item's own AsReadOnly result in a new read-only collection, leaving
		/// this collection and its items as they are.
		/// </summary>
		public CodeRegionCollection<T> AsReadOnly()
		{
			var list = new List<T>(Count);

			foreach (var item in this)
			{
				list.Add((T)item.AsReadOnly());
			}

			return new CodeRegionCollection<T>(list, isReadOnly: true);
		}

		/// <summary>
		/// Substrings come back in the collection's enumeration order, one per region.
		/// </summary>
		public string[] GetSubstrings(string sourceString)
		{
			var list = new List<string>(Count);

			foreach (var item in this)
			{
				list.Add(item.GetSubstring(sourceString));
			}

			return list.ToArray();
		}

		/// <summary>
		/// Returns the first containing region in enumeration order, or null when none contains the
		/// position. GetRegions returns every match instead.
		/// </summary>
		public T GetRegion(int position)
		{
			foreach (var item in this)
			{
				if (item.IsInsideRegion(position))
				{
					return item;
				}
			}

			return default(T);
		}

		public T[] GetRegions(int position)
		{
			var list = new List<T>();

			foreach (var item in this)
			{
				if (item.IsInsideRegion(position))
				{
					list.Add(item);
				}
			}

			return list.ToArray();
		}
	}
}
