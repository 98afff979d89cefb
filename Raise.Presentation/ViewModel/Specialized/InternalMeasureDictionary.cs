/*
 * A string-keyed dictionary of measures. It adds read-only views of its keys and values, and
 * lookups in both directions that return a default instead of throwing.
 */
using System.Collections.Generic;
using System.Linq;
using Raise.ObjectModel;

namespace Raise.Presentation.ViewModel.Specialized
{
    internal sealed class InternalMeasureDictionary<T>
        : Dictionary<string, T>
        where T : IMeasure<double>
    {
        public InternalMeasureDictionary(params KeyValuePair<string, T>[] items)
        {
            // A null array gives an empty dictionary. A duplicate key makes Add throw
            // ArgumentException partway through.
            if (items != null)
            {
                foreach (var item in items)
                    Add(item.Key, item.Value);
            }
        }

        public IEnumerable<T> GetReadOnlyValues()
        {
            return new ReadOnlyEnumerable<T>(Values);
        }

        public IEnumerable<string> GetReadOnlyKeys()
        {
            return new ReadOnlyEnumerable<string>(Keys);
        }

        // если ключ отсутствует, должен вернуть значение по умолчанию для этого типа
        public T GetValueOrDefault(string key)
        {
            // ContainsKey followed by the indexer costs two lookups; a missing key gives null for
            // reference types.
            return ContainsKey(key) ? this[key] : default(T);
        }

        public string GetKeyOrDefault(T value)
        {
            // When several keys hold the same instance, the first one in enumeration order is
            // returned; a value that is absent gives null.
            return ContainsValue(value) 
                ? this.First(x => ReferenceEquals(x.Value, value)).Key
                : null;
        }
    }
}
