using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;

namespace Raise.ObjectModel
{
    /// <summary>
    /// Extensions for <see cref="StringProxy"/>.
    /// </summary>
    public static class StringProxyExtensions
    {
        /// <summary>
        /// Creates an enumerable collection for all strings contained by each
        /// proxy.
        /// </summary>
        /// <param name="proxies">A collection of proxies.</param>
        /// <returns>
        /// An enumerable collection with all string contained in each proxy of
        /// <paramref name="proxies"/>.
        /// </returns>
        public static IEnumerable<string> ToStrings(
            this IEnumerable<StringProxy> proxies)
        {
            Contract.Requires<ArgumentNullException>(proxies != null);
            // The result is lazy, so the proxies are converted only when it is enumerated, and
            // changes to the source before then show up in it.
            IEnumerable<string> result = proxies.Select(p => p.ToString());
            Contract.Ensures(result != null);
            return result;
        }

        /// <summary>
        /// Creates a list for all strings contained by each proxy.
        /// </summary>
        /// <param name="proxies">A collection of proxies.</param>
        /// <returns>
        /// A list of strings with all string contained in each proxy of
        /// <paramref name="proxies"/>.
        /// </returns>
        public static ICollection<string> ToStrings(
            this ICollection<StringProxy> proxies)
        {
            Contract.Requires<ArgumentNullException>(proxies != null);
            // The cast picks the IEnumerable overload, avoiding a call back into this method.
            // ToArray then takes a snapshot.
            ICollection<string> result = ((IEnumerable<StringProxy>)proxies).ToStrings().ToArray();
            Contract.Ensures(result != null);
            return result;
        }

        /// <summary>
        /// Creates a list for all strings contained by each proxy.
        /// </summary>
        /// <param name="proxies">A collection of proxies.</param>
        /// <returns>
        /// A list of strings with all string contained in each proxy of
        /// <paramref name="proxies"/>.
        /// </returns>
        public static IList<string> ToStrings(
            this IList<StringProxy> proxies)
        {
            Contract.Requires<ArgumentNullException>(proxies != null);
            // The cast picks the IEnumerable overload. The returned array is fixed size, so Add
            // and Remove on it throw.
            IList<string> result = ((IEnumerable<StringProxy>)proxies).ToStrings().ToArray();
            Contract.Ensures(result != null);
            return result;
        }

        /// <summary>
        /// Creates a list for all strings contained by each proxy.
        /// </summary>
        /// <param name="proxies">A collection of proxies.</param>
        /// <returns>
        /// A list of strings with all string contained in each proxy of
        /// <paramref name="proxies"/>.
        /// </returns>
        public static string[] ToStrings(
            this StringProxy[] proxies)
        {
            Contract.Requires<ArgumentNullException>(proxies != null);
            // The cast selects the lazy overload rather than this one, and ToArray builds a new
            // array that does not share storage with the input.
            string[] result = ((IEnumerable<StringProxy>)proxies).ToStrings().ToArray();
            Contract.Ensures(result != null);
            return result;
        }
    }
}
