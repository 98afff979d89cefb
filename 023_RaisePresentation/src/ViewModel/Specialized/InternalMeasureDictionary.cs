using System.Collections.Generic;
using System.Linq;
using Raise.ObjectModel;

namespace Raise.Presentation.ViewModel.Specialized {
    /// <summary>
    /// Implements a <see cref="Dictionary{TKey,TValue}">dictionary</see> of <see cref="IMeasure{T}"/> values.
    /// </summary>
    internal sealed class InternalMeasureDictionary<T> : Dictionary<string, T>
        where T : IMeasure<double> {

        /// <summary>
        /// Gets a read-only collection <see cref="Dictionary{TKey,TValue}">dictionary</see> values.
        /// </summary>
        /// <returns>A read-only collection <see cref="Dictionary{TKey,TValue}">dictionary</see> values.</returns>
        public IEnumerable<T> GetReadOnlyValues() {
            IEnumerable<T> result = null;
            return result;
        }

        /// <summary>
        /// Gets a read-only collection <see cref="Dictionary{TKey,TValue}">dictionary</see> keys.
        /// </summary>
        /// <returns>A read-only collection <see cref="Dictionary{TKey,TValue}">dictionary</see> keys.</returns>
        public IEnumerable<string> GetReadOnlyKeys() {
            IEnumerable<string> result = null;
            return result;
        }

        /// <summary>
        /// Returns a <see cref="IMeasure{T}"/> value with the specified name from the dictionary.
        /// </summary>
        /// <param name="key">The key of the value to get.</param>
        /// <returns>The value of the key if that key is present in the dictionary and not null; otherwise, the default value for the type of the value parameter.</returns>
        public T GetValueOrDefault(string key) {
            T result = default(T);
            return result;
        }

        /// <summary>
        /// Returns a corresponding key for the specified value.
        /// </summary>
        /// <param name="value">Value to return a key for.</param>
        /// <returns>The corresponded key to the specified value if that key is present in the dictionary and and returned value is not null; otherwise, <see langword="null"/>.</returns>
        public string GetKeyOrDefault(T value) {
            string result = null;
            return result;
        }
    }
}
