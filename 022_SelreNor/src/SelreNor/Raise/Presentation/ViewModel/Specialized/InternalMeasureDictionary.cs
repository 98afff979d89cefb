/*
 * A string-keyed dictionary of measures that adds read-only views of keys and values, plus lookups
 * that return a default instead of throwing.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using SelreNor.Raise.ObjectModel;

namespace SelreNor.Raise.Presentation.ViewModel.Specialized
{
	[SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames")]
	internal sealed class InternalMeasureDictionary<T>
		: Dictionary<string, T>
		where T : IMeasure<double>
	{
		/// <summary>
		/// A null array leaves the dictionary empty, and a duplicate key among the items makes Add
		/// throw.
		/// </summary>
		public InternalMeasureDictionary(params KeyValuePair<string, T>[] items)
		{
			if (items != null)
			{
				foreach (var pair in items)
					Add(pair.Key, pair.Value);
			}
		}



		public IEnumerable<T> GetReadOnlyValues()
		{
			return new ReadOnlyEnumerable<T>(this.Values);
		}

		public IEnumerable<string> GetReadOnlyKeys()
		{
			return new ReadOnlyEnumerable<string>(this.Keys);
		}



		public T GetValueOrDefault(string key)
		{
			// A missing key gives default(T), which is null for reference types, while a null key
			// makes ContainsKey throw.
			return ContainsKey(key) ? this[key] : default(T);
		}

		public string GetKeyOrDefault(T value)
		{
			// The key is found by reference identity of the value, and the first matching pair
			// wins.
			return ContainsValue(value) ? this.First(x => ReferenceEquals(x.Value, value)).Key : null;
		}
	}
}
