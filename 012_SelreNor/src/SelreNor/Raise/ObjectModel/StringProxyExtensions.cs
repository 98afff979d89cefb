using System;
using System.Collections.Generic;
using System.Linq;
using SelreNor.Raise.ObjectModel;

namespace SelreNor.Raise.ObjectModel
{
    /// <summary>
    /// Includes extension methods for string proxies.
    /// </summary>
    public static class StringProxyExtensions
    {
        // Methods.

        /// <summary>
        /// Gets strings associated to the collection of the specified string proxies.
        /// </summary>
        /// <param name="proxies">The collection of string proxies whose strings need to be gotten.</param>
        /// <returns>The strings associated to the <paramref name="proxies"/>.</returns>
        public static IEnumerable<string> ToStrings(this IEnumerable<StringProxy> proxies)
        {
            if (proxies == null) throw new ArgumentNullException("proxies");

            // Evaluation is deferred, so each ToString call runs when the result is enumerated,
            // and a null element throws only then.
            return proxies.Select(p => p.ToString());
        }

        /// <summary>
        /// Gets strings associated to the collection of the specified string proxies.
        /// </summary>
        /// <param name="proxies">The collection of string proxies whose strings need to be gotten.</param>
        /// <returns>The strings associated to the <paramref name="proxies"/>.</returns>
        public static ICollection<string> ToStrings(this ICollection<StringProxy> proxies)
        {
            if (proxies == null) throw new ArgumentNullException("proxies");

            // The result is materialized into an array, so it is a snapshot taken now and does not
            // follow later changes to the source.
            return ((IEnumerable<StringProxy>)proxies).ToStrings().ToArray();
        }

        /// <summary>
        /// Gets strings associated to the collection of the specified string proxies.
        /// </summary>
        /// <param name="proxies">The collection of string proxies whose strings need to be gotten.</param>
        /// <returns>The strings associated to the <paramref name="proxies"/>.</returns>
        public static IList<string> ToStrings(this IList<StringProxy> proxies)
        {
            if (proxies == null) throw new ArgumentNullException("proxies");

            return ((IEnumerable<StringProxy>)proxies).ToStrings().ToArray();
        }

        /// <summary>
        /// Gets strings associated to the array of the specified string proxies.
        /// </summary>
        /// <param name="proxies">The array of string proxies whose strings need to be gotten.</param>
        /// <returns>The strings associated to the <paramref name="proxies"/>.</returns>
        public static string[] ToStrings(this StringProxy[] proxies)
        {
            if (proxies == null) throw new ArgumentNullException("proxies");

            return ((IEnumerable<StringProxy>)proxies).ToStrings().ToArray();
        }
    }
}
