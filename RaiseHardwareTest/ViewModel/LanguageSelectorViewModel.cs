/*
 * Holds the selectable languages as LanguageViewModel items and tracks which LocalizationLanguage
 * is selected. Each added item gets a Selected handler, and that handler is the only place a
 * language becomes SelectedLanguage. RemoveAllLanguages detaches the handlers and resets the
 * selection to null. Changes of the inner ObservableCollection are re-raised as this object's
 * CollectionChanged and, when the count may have changed, as a LanguageCount property change.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Linq;
using Raise.Presentation.Localization;
using Raise.Presentation.ViewModel;

namespace RaiseHardwareTest.ViewModel
{
    /// <summary>
    /// Представляет выбор языков.
    /// </summary>
    sealed class LanguageSelectorViewModel : ViewModelBase, IEnumerable<LanguageViewModel>, INotifyCollectionChanged
    {
        #region Constants

        /// <summary>
        /// Property name passed to OnPropertyChanged. It must equal the LanguageCount property
        /// name, or bindings to that property are not refreshed.
        /// </summary>
        private const string propLanguageCount = "LanguageCount";
        #endregion

        #region Fields

        private readonly ObservableCollection<LanguageViewModel> languages;
        /// <summary>
        /// Changed only through the private SelectedLanguage setter, which is called from the
        /// Selected handler or from RemoveAllLanguages.
        /// </summary>
        private LocalizationLanguage selectedLanguage;
        #endregion

        #region Constructors

        public LanguageSelectorViewModel()
        {
            this.languages = new ObservableCollection<LanguageViewModel>();
            this.languages.CollectionChanged += languages_CollectionChanged;
        }
        #endregion
        #region Methods

        #region Event Handlers

        private void languages_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // OldItems is null for Add and Reset, so adding or clearing refreshes LanguageCount. A
            // one-for-one replace keeps the count and is skipped.
            if(e.OldItems == null || e.NewItems.Count != e.OldItems.Count)
                OnPropertyChanged(propLanguageCount);
            
            // The original event arguments are forwarded unchanged, but the sender becomes this
            // selector rather than the inner collection.
            OnCollectionChanged(e);
        }
        private void languageViewModel_Selected(object sender, LocalizationLanguageEventArgs e)
        {
            // Whichever item reports selection becomes SelectedLanguage. The selector itself does
            // not touch the other items here.
            SelectedLanguage = e.Language;
        }
        #endregion
        #region Private Methods

        private void registerHandlers(LanguageViewModel languageViewModel)
        {
            Contract.Requires(languageViewModel != null);

            languageViewModel.Selected += languageViewModel_Selected;
        }
        private void unregisterHandlers(LanguageViewModel languageViewModel)
        {
            Contract.Requires(languageViewModel != null);
            
            languageViewModel.Selected -= languageViewModel_Selected;
        }
        #endregion
        #region AddLanguage

        /// <summary>
        /// Добавляет язык в коллекцию доступных языков.
        /// </summary>
        /// <param name="language">Язык.</param>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Ликвидировать объекты перед потерей области")]
        public void AddLanguage(LocalizationLanguage language)
        {
            Contract.Requires(language != null);
            Contract.Ensures(this.LanguageCount == Contract.OldValue(this.LanguageCount) + 1);

            // The shared collection is handed to each item. Duplicates are not checked, so adding
            // the same language twice yields two entries.
            var languageVM = new LanguageViewModel(language, this.languages);
            // The handler is attached before the item enters the collection, so no listed item
            // lacks it.
            registerHandlers(languageVM);
            this.languages.Add(languageVM);

            // Marking the first language as selected serves the object invariant that a non-empty
            // selector has a selection. SelectedLanguage changes only if the item raises Selected
            // when IsSelected is set.
            if(this.languages.Count == 1)
                languageVM.IsSelected = true;
        }

        /// <summary>
        /// Добавляет языки в коллекцию доступных языков.
        /// </summary>
        /// <param name="languages">Языки.</param>
        public void AddMultipleLanguages(IEnumerable<LocalizationLanguage> languages)
        {
            Contract.Requires(languages != null);

            // Each language goes through AddLanguage, so the first one added to an empty selector
            // becomes selected. An empty sequence changes nothing.
            foreach(var language in languages)
            {
                Contract.Assume(language != null);
                
                AddLanguage(language);
            }
        }
        #endregion
        #region RemoveAllLanguages

        public void RemoveAllLanguages()
        {
            // On an empty selector nothing is raised, not even SelectedLanguageChanged.
            if (this.languages.Count > 0)
            {
                foreach(LanguageViewModel languageViewModel in this.languages)
                {
                    Contract.Assume(languageViewModel != null);

                    unregisterHandlers(languageViewModel);
                }

                // Clear raises a Reset notification, which refreshes LanguageCount through
                // languages_CollectionChanged. SelectedLanguage is then set to null, which raises
                // SelectedLanguageChanged if a language was selected.
                this.languages.Clear();
                SelectedLanguage = null;
            }

            Contract.Ensures(this.LanguageCount == 0);
        }
        #endregion
        #region TrySelectLanguage

        /// <summary>
        /// Пробует выбрать язык.
        /// </summary>
        /// <param name="languageCultureName">Имя культуры, соответствующей выбираемому языку.</param>
        /// <returns>true - выбор прошел успешно; в противном случае - false.</returns>
        public bool TrySelectLanguage(string languageCultureName)
        {
            Contract.Requires(languageCultureName != null);
            
            // Compares culture names with ==, an exact ordinal match: "en-US" does not match
            // "en-us".
            Func<LanguageViewModel, bool> predicate = vm => vm.Language.CultureName == languageCultureName;
            bool success = trySelectLanguage(predicate);

            return success;
        }

        /// <summary>
        /// Пробует выбрать язык.
        /// </summary>
        /// <param name="languageCultureInfo">CultureInfo, соответствующий выбираемому языку.</param>
        /// <returns>true - выбор прошел успешно; в противном случае - false.</returns>
        public bool TrySelectLanguage(CultureInfo languageCultureInfo)
        {
            Contract.Requires(languageCultureInfo != null);
            
            // Uses CultureInfo.Equals, so an item whose CultureInfo is null never matches.
            Func<LanguageViewModel, bool> predicate = vm => languageCultureInfo.Equals(vm.Language.CultureInfo);
            bool success = trySelectLanguage(predicate);

            return success;
        }

        private bool trySelectLanguage(Func<LanguageViewModel, bool> predicate)
        {
            Contract.Requires(predicate != null);
            
            LanguageViewModel languageViewModel = this.languages.FirstOrDefault(predicate);

            if (languageViewModel != null)
            {
                // Returns true once IsSelected is set. Whether SelectedLanguage actually changes
                // depends on the item raising Selected.
                languageViewModel.IsSelected = true;

                return true;
            }

            return false;
        }
        #endregion
        #endregion
        #region Events and Raisers

        #region CollectionChanged

        public event NotifyCollectionChangedEventHandler CollectionChanged;
        private void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            Contract.Requires(e != null);

            // Copying the delegate to a local keeps it from becoming null between the check and
            // the call if the last subscriber detaches meanwhile.
            NotifyCollectionChangedEventHandler handler = this.CollectionChanged;

            // if handler == null skip raising event
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion
        #region SelectedLanguageChanged

        public event EventHandler SelectedLanguageChanged;
        private void OnSelectedLanguageChanged()
        {
            base.OnEvent(this.SelectedLanguageChanged);
        }
        #endregion
        #endregion
        #region Properties

        /// <summary>
        /// Возвращает количество языков.
        /// </summary>
        public int LanguageCount
        {
            get
            {
                int result = this.languages.Count;

                Contract.Ensures(Contract.Result<int>() >= 0);

                return result;
            }
        }
        /// <summary>
        /// Получает или задает выбранный язык.
        /// </summary>
        public LocalizationLanguage SelectedLanguage
        {
            get
            {
                LocalizationLanguage result = selectedLanguage;
                
                // if collection is empty
                // selectedLanguage can be null
                Contract.Ensures(Contract.Result<LocalizationLanguage>() != null || this.LanguageCount == 0);

                return result;
            }
            private set
            {
                // Reference comparison: assigning the same instance raises nothing, while a
                // different instance for the same culture still raises SelectedLanguageChanged.
                if (!object.ReferenceEquals(this.selectedLanguage, value))
                {
                    selectedLanguage = value;
                    OnSelectedLanguageChanged();
                }
            }
        }
        #endregion
        #region IEnumerable implementation

        public IEnumerator<LanguageViewModel> GetEnumerator()
        {
            // Hands out the inner collection's enumerator, so adding or removing languages while a
            // caller enumerates invalidates the enumeration.
            IEnumerator<LanguageViewModel> result = this.languages.GetEnumerator();

            Contract.Ensures(Contract.Result<IEnumerator<LanguageViewModel>>() != null);

            return result;
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            var result = this.GetEnumerator();

            Contract.Ensures(Contract.Result<System.Collections.IEnumerator>() != null);

            return result;
        }
        #endregion

        #region Contracts ObjectInvariant

        [ContractInvariantMethod]
        private void ObjectInvariant()
        {
            // Whenever at least one language is listed, one must be selected. An empty selector
            // may have none.
            Contract.Invariant(this.selectedLanguage != null || this.LanguageCount == 0);
        }
        #endregion
    }
}
