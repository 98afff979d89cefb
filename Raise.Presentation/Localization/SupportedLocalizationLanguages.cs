using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Threading;
using Ralsavel.ObjectModel;

namespace Raise.Presentation.Localization
{
    /// <summary>
    /// Represents the combined multiple-purpose list of supported localization languages in the hole application.
    /// </summary>
    public sealed class SupportedLocalizationLanguages : Singleton<SupportedLocalizationLanguages>, IEnumerable<LocalizationLanguage>
        {
        /// <summary>
        /// Prevents a default instance of the <see cref="SupportedLocalizationLanguages"/> class from being created.
        /// </summary>
        private SupportedLocalizationLanguages()
            {
            }


        /// <summary>
        /// Gets a value indicating the number of languages supported by this instance.
        /// </summary>
        /// <value>The count.</value>
        public int Count
            {
            get
                {
                // The assumption feeds the static checker, which cannot prove from the interface
                // that a count is non-negative.
                Contract.Assume(this.supportedLanguages.Count >= 0);
                int result = this.supportedLanguages.Count;
                Contract.Ensures(Contract.Result<int>() >= 0);

                return result;
                }
            }


        /// <summary>
        /// Adds the specified language.
        /// This method is thread-safe, and can be called simultaneously from multiple threads.
        /// </summary>
        /// <param name="language">The language.</param>
        public void AddLanguage(LocalizationLanguage language)
            {
            if (language == null)
                {
                throw new ArgumentNullException("language");
                }
            // Each call adds one entry, even when the language is already present; duplicates are
            // not filtered.
            Contract.Ensures(this.Count == Contract.OldValue(this.Count) + 1);

            bool lockTaken = false;

            try
                {
                // The Monitor.Enter overload with lockTaken releases the lock in finally only if
                // it was really acquired, even when an exception interrupts the entry.
                Monitor.Enter(this.supportedLanguages, ref lockTaken);
                this.supportedLanguages.Add(language);
                }
            finally
                {
                if (lockTaken)
                    {
                    Monitor.Exit(this.supportedLanguages);
                    }
                }
            }

        /// <summary>
        /// Adds the multiple specified languages.
        /// </summary>
        /// <param name="languages">The languages.</param>
        /// <exception cref="ArgumentNullException"><paramref name="languages"/> is <see langword="null"/>.</exception>
        /// <remarks>
        /// This method calls the <see cref="ICollection{T}.Add"/> method of the inner list
        /// iteratively for each item of <paramref name="languages"/>.
        /// </remarks>
        public void AddMultipleLanguages(IEnumerable<LocalizationLanguage> languages)
            {
            if (languages == null)
                {
                throw new ArgumentNullException("languages");
                }
            // The postcondition allows no growth, which is what happens for an empty sequence.
            Contract.Ensures(this.Count >= Contract.OldValue(this.Count));

            bool lockTaken = false;

            try
                {
                Monitor.Enter(this.supportedLanguages, ref lockTaken);

                // The whole sequence is added under one lock, so no other thread sees a partly
                // added batch; an exception from the source leaves the items added so far.
                foreach (LocalizationLanguage language in languages)
                    {
                    this.supportedLanguages.Add(language);
                    }
                }
            finally
                {
                if (lockTaken)
                    {
                    Monitor.Exit(this.supportedLanguages);
                    }
                }
            }

        /// <summary>
        /// Resets the supported languages to a default state.
        /// </summary>
        public void ResetLanguages()
            {
            // After the call the list is empty whether or not it held anything.
            Contract.Ensures(this.Count == 0);

            if (this.supportedLanguages.Count > 0)
                {
                bool lockTaken = false;

                try
                    {
                    Monitor.Enter(this.supportedLanguages, ref lockTaken);
                    // Clear runs while holding the same lock as the add methods so it cannot
                    // interleave with an insert.
                    this.supportedLanguages.Clear();
                    Contract.Assume(this.supportedLanguages.Count == 0);
                    }
                finally
                    {
                    if (lockTaken)
                        {
                        Monitor.Exit(this.supportedLanguages);
                        }
                    }
                }
            }

        /// <summary>
        /// Determines whether specific language exists.
        /// This method is thread-safe, and can be called simultaneously from multiple threads.
        /// </summary>
        /// <param name="language">The language.</param>
        /// <returns><c>true</c> if the language with given culture name exists; otherwise, <c>false</c>.</returns>
        [Pure]
        public bool ContainsLanguage(LocalizationLanguage language)
            {
            bool lockTaken = false;

            try
                {
                Monitor.Enter(this.supportedLanguages, ref lockTaken);

                // Returning from inside try still runs finally, so the lock is released on every
                // path.
                return this.supportedLanguages.Contains(language);
                }
            finally
                {
                if (lockTaken)
                    {
                    Monitor.Exit(this.supportedLanguages);
                    }
                }
            }

        /// <summary>
        /// Determines whether specific language exists.
        /// This method is thread-safe, and can be called simultaneously from multiple threads.
        /// </summary>
        /// <param name="cultureName">The culture name retrieved from <see cref="LocalizationLanguage.CultureName"/> property.</param>
        /// <returns><c>true</c> if the language with given culture name exists; otherwise, <c>false</c>.</returns>
        [Pure]
        public bool ContainsLanguage(string cultureName)
            {
            bool lockTaken = false;

            try
                {
                Monitor.Enter(this.supportedLanguages, ref lockTaken);

                // Culture names are compared with ordinal string equality, so differing case does
                // not match; a null name matches only a language whose name is null.
                return this.supportedLanguages.Any(language => language.CultureName == cultureName);
                }
            finally
                {
                if (lockTaken)
                    {
                    Monitor.Exit(this.supportedLanguages);
                    }
                }
            }

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Collections.Generic.IEnumerator`1"/> that can be used to iterate through the collection.
        /// </returns>
        public IEnumerator<LocalizationLanguage> GetEnumerator()
            {
            // The enumerator comes straight from the inner collection.
            IEnumerator<LocalizationLanguage> result = this.supportedLanguages.GetEnumerator();
            Contract.Ensures(Contract.Result<IEnumerator<LocalizationLanguage>>() != null);

            return result;
            }

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Collections.IEnumerator"/> that can be used to iterate through the collection.
        /// </returns>
        IEnumerator IEnumerable.GetEnumerator()
            {
            IEnumerator result = this.GetEnumerator();
            Contract.Ensures(Contract.Result<IEnumerator>() != null);

            return result;
            }


        /// <summary>
        /// In-memory collection of language cultures valid for the application.
        /// </summary>
        private readonly ICollection<LocalizationLanguage> supportedLanguages = new ObjectCollection<LocalizationLanguage>();
        }
}
