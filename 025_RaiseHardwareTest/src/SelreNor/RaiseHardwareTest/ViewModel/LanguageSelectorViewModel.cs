using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Linq;
using System.Windows;
using SelreNor.Raise.Presentation.Localization;
using SelreNor.Raise.Presentation.ViewModel;

namespace SelreNor.RaiseHardwareTest.ViewModel
{
	/// <summary>
	/// View-model for the language selector.
	/// </summary>
	internal sealed class LanguageSelectorViewModel : ViewModelBase, IEnumerable<LanguageViewModel>, INotifyCollectionChanged
	{
		#region Fields

		/// <summary>
		/// The names of properties.
		/// </summary>
		private const string propLanguageCount = "LanguageCount";

		/// <summary>
		/// The backing field of the languages.
		/// </summary>
		private readonly ObservableCollection<LanguageViewModel> languages = new ObservableCollection<LanguageViewModel>();

		/// <summary>
		/// The backing field of the selected <see cref="LocalizationLanguage"/>.
		/// </summary>
		private LocalizationLanguage selectedLanguage;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="LanguageSelectorViewModel"/> class.
		/// </summary>
		public LanguageSelectorViewModel()
		{
			// The collection is private and readonly, so this handler lives as long as the
			// instance and never needs to be removed.
			this.languages.CollectionChanged += this.languages_CollectionChanged;
		}

		/// <summary>
		/// Called when a change occurred to the <see cref="languages"/>.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="e">The even arguments.</param>
		private void languages_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Notify of LanguageCount changes.
			if (e.OldItems == null || (e.NewItems.Count != e.OldItems.Count))
			{
				// Add and Reset (raised by Clear) carry no OldItems, and Replace and Move carry
				// equal old and new counts, so LanguageCount is announced only when the size can
				// differ.
				OnPropertyChanged(propLanguageCount);
			}

			// Forward the event to the listening objects.
			OnCollectionChanged(e);
		}

		#endregion Constructors

		#region Methods

		/// <summary>
		/// Registers the handlers.
		/// </summary>
		/// <param name="languageViewModel">The language view-model.</param>
		private void registerHandlers(LanguageViewModel languageViewModel)
		{
			languageViewModel.Selected += this.languageViewModel_Selected;
		}

		/// <summary>
		/// Unregisters the handlers.
		/// </summary>
		/// <param name="languageViewModel">The language view-model.</param>
		private void unregisterHandlers(LanguageViewModel languageViewModel)
		{
			languageViewModel.Selected -= this.languageViewModel_Selected;
		}

		/// <summary>
		/// Called when one of the language view-models is selected.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="e">The <c>Selected</c> event arguments contain the selected <see cref="LocalizationLanguage"/>.</param>
		private void languageViewModel_Selected(object sender, LocalizationLanguageEventArgs e)
		{
			this.SelectedLanguage = e.Language;
		}

		#endregion Methods

		#region Interface implementations

		/// <summary>
		/// Gets the number of <see cref="LocalizationLanguage"/>.
		/// </summary>
		public int LanguageCount
		{
			get
			{
				return this.languages.Count;
			}
		}

		/// <summary>
		/// Gets the selected <see cref="LocalizationLanguage"/>.
		/// </summary>
		public LocalizationLanguage SelectedLanguage
		{
		    get
		    {
		        return this.selectedLanguage;
		    }

			private set
			{
				// This compares references, so re-selecting the same instance raises no event,
				// while an equal but distinct LocalizationLanguage counts as a change.
				if (!Object.ReferenceEquals(this.selectedLanguage, value))
				{
				    this.selectedLanguage = value;
				    this.OnSelectedLanguageChanged();
				}
			}
		}

		/// <summary>
		/// Add the specified <paramref name="language"/>.
		/// </summary>
		/// <param name="language">The <see cref="LocalizationLanguage"/> to add.</param>
		public void AddLanguage(LocalizationLanguage language)
		{
			var languageViewModel = new LanguageViewModel(language, this.languages);
			// The handler must be registered before IsSelected is set below, so that a Selected
			// event from this item reaches SelectedLanguage.
			this.registerHandlers(languageViewModel);
			this.languages.Add(languageViewModel);

			// Select the first language.
			if (this.languages.Count == 1)
			{
				// Only the item that makes the count 1 is selected, so later additions keep the
				// current choice. After RemoveAllLanguages, the next language added becomes the
				// default again.
				languageViewModel.IsSelected = true;
			}
		}

		/// <summary>
		/// Adds a set of <paramref name="languages"/>.
		/// </summary>
		/// <param name="languages">A sequence of <see cref="LocalizationLanguage"/>s.</param>
		public void AddMultipleLanguages(IEnumerable<LocalizationLanguage> languages)
		{
			// Each language is added separately, so listeners get one CollectionChanged per item.
			foreach (var language in languages)
			{
				this.AddLanguage(language);
			}
		}

		/// <summary>
		/// Removes all <see cref="LocalizationLanguage"/>s.
		/// </summary>
		public void RemoveAllLanguages()
		{
			// On an empty list nothing is raised and SelectedLanguage is left as it is.
			if (this.languages.Count > 0)
			{
				// Unregister all handlers first.
				foreach (var l in this.languages)
				{
					// Handlers are detached so removed items can no longer change
					// SelectedLanguage.
					this.unregisterHandlers(l);
				}

				this.languages.Clear();
				// Clear has already raised CollectionChanged and LanguageCount, so those listeners
				// still see the old SelectedLanguage.
				this.SelectedLanguage = null;
			}
		}

		/// <summary>
		/// Tries to select a <see cref="LocalizationLanguage"/> by <paramref name="languageCultureName"/>.
		/// </summary>
		/// <param name="languageCultureName">The language culture name.</param>
		/// <returns><c>true</c> if the language could be selected,
		/// <c>false</c> otherwise.</returns>
		public bool TrySelectLanguage(string languageCultureName)
		{
			// This is ordinal, case-sensitive string equality, so "en-US" does not match "en-us".
			return this.trySelectLanguage(vm => vm.Language.CultureName == languageCultureName);
		}

		/// <summary>
		/// Tries to select a <see cref="LocalizationLanguage"/> by <paramref name="languageCultureInfo"/>.
		/// </summary>
		/// <param name="languageCultureInfo">The language culture information.</param>
		/// <returns><c>true</c> if the language could be selected,
		/// <c>false</c> otherwise.</returns>
		public bool TrySelectLanguage(CultureInfo languageCultureInfo)
		{
			// languageCultureInfo must not be null once the list has items, because Equals is
			// called on it.
			return this.trySelectLanguage(vm => languageCultureInfo.Equals(vm.Language.CultureInfo));
		}

		/// <summary>
		/// Tries to select a <see cref="LocalizationLanguage"/> that matches the specified <paramref name="predicate"/>.
		/// </summary>
		/// <param name="predicate">A function that tests each element for a condition.</param>
		/// <returns><c>true</c> if the language could be selected,
		/// <c>false</c> otherwise.</returns>
		private bool trySelectLanguage(Func<LanguageViewModel, bool> predicate)
		{
			// Retrieve the first LanguageViewModel which matches 'predicate'.
			var match = this.languages.FirstOrDefault(predicate);

			// If a LanguageViewModel was found, select it.
			if (match != null)
			{
				// With duplicates the first match wins, and true is returned even if it was
				// already selected.
				match.IsSelected = true;
				return true;
			}

			// No LanguageViewModel was found.
			return false;
		}

		/// <summary>
		/// Occurs when the list of languages changes or when the contents of the list is refreshed.
		/// </summary>
		public event NotifyCollectionChangedEventHandler CollectionChanged;

		/// <summary>
		/// Raises the <see cref="CollectionChanged"/> event.
		/// </summary>
		/// <param name="e">The <see cref="NotifyCollectionChangedEventArgs"/> for the appropriate event arguments.</param>
		private void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
		{
			// Copying the handler to a local keeps an unsubscribe between the null check and the
			// call from causing a null invocation.
			var handler = this.CollectionChanged;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		/// <summary>
		/// Occurs when the <see cref="SelectedLanguage"/> has changed.
		/// </summary>
		public event EventHandler SelectedLanguageChanged;

		/// <summary>
		/// Raises the <see cref="SelectedLanguageChanged"/> event.
		/// </summary>
		private void OnSelectedLanguageChanged()
		{
			this.OnEvent(this.SelectedLanguageChanged);
		}

		/// <summary>
		/// Returns an enumerator that iterates through the collection of <see cref="LanguageViewModel"/>s.
		/// </summary>
		/// <returns>An <see cref="IEnumerator{T}"/> object that can be used to iterate through the collection.</returns>
		public IEnumerator<LanguageViewModel> GetEnumerator()
		{
			// This enumerates the live collection, so adding or removing languages while iterating
			// throws InvalidOperationException.
			return this.languages.GetEnumerator();
		}

		/// <summary>
		/// Returns an enumerator that iterates through a collection.
		/// </summary>
		/// <returns>An <see cref="IEnumerator"/> object that can be used to iterate through the collection.</returns>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		#endregion Interface implementations

		#region Conditions

		/// <summary>
		/// Object invariant method.
		/// </summary>
		[DebuggerStepThrough]
		[SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "This is just a condition that does nothing but it must compile.")]
		[ContractInvariantMethod]
		private void ObjectInvariant()
		{
		}

		#endregion Conditions
	}
}
