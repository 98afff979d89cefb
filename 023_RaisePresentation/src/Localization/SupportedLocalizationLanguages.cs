/*
 * Derives from Singleton<SupportedLocalizationLanguages> and enumerates the supported
 * LocalizationLanguage instances held in a collection. It also offers lookups by instance or by
 * culture name, and a reset that empties the collection.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;

namespace Raise.Presentation.Localization
{
    public sealed partial class SupportedLocalizationLanguages : Singleton<SupportedLocalizationLanguages>,
        IEnumerable<LocalizationLanguage>
    {
        #region Fields

        private readonly ICollection<LocalizationLanguage> supportedLanguages;

        #endregion //Fields

        #region Methods

        public void ResetLanguages()
        {
            // Postcondition: after a reset, Count must be zero.
            Contract.Ensures(Count == 0);
        }

        /// <summary>
        /// Marked Pure so it may be called inside contracts; it must not change any state.
        /// </summary>
        [Pure]
        public bool ContainsLanguage(LocalizationLanguage language)
        {
            return default(bool);
        }

        [Pure]
        public bool ContainsLanguage(string cultureName)
        {
            return default(bool);
        }

        #endregion //Methods

        #region IEnumerable<LocalizationLanguage>

        public IEnumerator<LocalizationLanguage> GetEnumerator()
        {
            return default(IEnumerator<LocalizationLanguage>);
        }

        /// <summary>
        /// Explicit non-generic implementation that IEnumerable&lt;T&gt; requires; callers that
        /// hold only an IEnumerable reach this one.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return default(IEnumerator);
        }

        #endregion //IEnumerable<LocalizationLanguage>
    }
}
