using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Globalization;
using Raise.Presentation.Localization;
using Raise.Presentation.ViewModel;

namespace RaiseHardwareTest.ViewModel {
	/// <summary>
	/// Selector of localization language.
	/// </summary>
	internal sealed partial class LanguageSelectorViewModel : ViewModelBase, IEnumerable<LanguageViewModel>,
		INotifyCollectionChanged {
		#region Contstants

		/// <summary>
		/// Property name reported when the number of languages changes.
		/// </summary>
		private const string propLanguageCount = "LanguageCount";

		#endregion

		#region Fields

		/// <summary>
		/// Contains collection of languages that can be used in the application.
		/// </summary>
		private readonly ObservableCollection<LanguageViewModel> languages;

		/// <summary>
		/// Contains the selected language.
		/// </summary>
		private LocalizationLanguage selectedLanguage;

		/// <summary>
		/// Backing delegate for the CollectionChanged event.
		/// </summary>
		private NotifyCollectionChangedEventHandler collectionChanged;
		/// <summary>
		/// Backing delegate for the SelectedLanguageChanged event.
		/// </summary>
		private EventHandler selectedLanguageChanged;

		/// <summary>
		/// A language must be selected whenever the list is not empty; an empty list allows no
		/// selection.
		/// </summary>
		[ContractInvariantMethod]
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic",
			Justification = "Required for code contracts.")]
		private void ObjectInvariant() {
			Contract.Invariant(this.selectedLanguage != null || this.LanguageCount == 0);
		}

		#endregion

		#region Methods

		/// <summary>
		/// Initializes a new instance of the <see cref="LanguageSelectorViewModel"/> class.
		/// </summary>
		public LanguageSelectorViewModel() { }

		/// <summary>
		/// Attaches or detaches item handlers as languages are added or removed.
		/// </summary>
		private void languages_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {}

		/// <summary>
		/// Subscribes to the item's Selected event; the item must not be null.
		/// </summary>
		private void registerHandlers(LanguageViewModel languageViewModel) {
			Contract.Requires(languageViewModel != null);
		}

		private void unregisterHandlers(LanguageViewModel languageViewModel) {
			Contract.Requires(languageViewModel != null);
		}

		/// <summary>
		/// Makes the language that raised the event the selected one.
		/// </summary>
		private void languageViewModel_Selected(object sender, LocalizationLanguageEventArgs e) {}

		#region IEnumerable

		public IEnumerator<LanguageViewModel> GetEnumerator() {
			return default(IEnumerator<LanguageViewModel>);
		}

		IEnumerator IEnumerable.GetEnumerator() {
			return default(IEnumerator);
		}

		#endregion

		#endregion

		#region Properties

		/// <summary>
		/// Gets the selected language.
		/// </summary>
		/// <value>The selected language.</value>
		/// <seealso cref="TrySelectLanguage(CultureInfo)"/>
		public LocalizationLanguage SelectedLanguage {
			get { return this.selectedLanguage; }
			// Private setter; outside code selects a language through TrySelectLanguage.
			private set { }
		}

		#region Methods

		/// <summary>
		/// Adds the specified languages to application.
		/// </summary>
		/// <param name="languages">The collection of languages that have to be added to application.</param>
		public void AddMultipleLanguages(IEnumerable<LocalizationLanguage> languages) {
			// The language collection must not be null.
			Contract.Requires(languages != null);
		}

		/// <summary>
		/// Removes all languages from application.
		/// </summary>
		public void RemoveAllLanguages() {
			// Empties the list; the contract guarantees a count of zero afterwards.
			Contract.Ensures(this.LanguageCount == 0);
		}

		/// <summary>
		/// Trys to select the language by the specified name of language culture.
		/// </summary>
		/// <param name="languageCultureName">Name of the culture of language that has to be selected.</param>
		public bool TrySelectLanguage(string languageCultureName) {
			// Returns false when no language matches the culture name.
			Contract.Requires(languageCultureName != null);
			return default(bool);
		}

		/// <summary>
		/// Trys to select the language corresponding to the specified culture info.
		/// </summary>
		/// <param name="languageCultureInfo">Culture info of the language that has to be selected.</param>
		public bool TrySelectLanguage(CultureInfo languageCultureInfo) {
			// Returns false when no language matches the culture.
			Contract.Requires(languageCultureInfo != null);
			return default(bool);
		}

		/// <summary>
		/// Shared matching logic for both overloads.
		/// </summary>
		private bool trySelectLanguage(Func<LanguageViewModel, bool> predicate) {
			Contract.Requires(predicate != null);
			return default(bool);
		}

		#region INotifyCollectionChanged

		public event NotifyCollectionChangedEventHandler CollectionChanged {
			add { }
			remove { }
		}

		/// <summary>
		/// The event arguments must not be null.
		/// </summary>
		private void OnCollectionChanged(NotifyCollectionChangedEventArgs e) {
			Contract.Requires(e != null);
		}

		#endregion

		#region INotifyPropertyChanged

		public event EventHandler SelectedLanguageChanged {
			add { }
			remove { }
		}

		/// <summary>
		/// Raises SelectedLanguageChanged.
		/// </summary>
		private void OnSelectedLanguageChanged() {}

		#endregion

		#endregion

		#endregion
	}
}
