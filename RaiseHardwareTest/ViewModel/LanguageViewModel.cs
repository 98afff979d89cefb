using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Windows.Input;
using System.Windows.Media;
using Raise.Presentation;
using Raise.Presentation.Localization;
using Raise.Presentation.ViewModel;

namespace RaiseHardwareTest.ViewModel {
	/// <summary>
	/// A single selectable language with a lazily loaded icon and a select command.
	/// </summary>
	internal sealed class LanguageViewModel : ViewModelBase {
		#region Fields

		/// <summary>
		/// Passed to the Lazy fields so that they initialise thread-safely.
		/// </summary>
		private const bool threadSafeFieldInit = true;

		/// <summary>
		/// Sibling languages, used to clear their selection when this one is selected.
		/// </summary>
		private readonly IEnumerable<LanguageViewModel> languageCollection;
		private readonly Lazy<ImageSource> icon;

		private readonly LocalizationLanguage language;
		private bool isSelected;

		private readonly Lazy<ICommand> selectCommand;

		private EventHandler<LocalizationLanguageEventArgs> selected;

		[ContractInvariantMethod]
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic",
			Justification = "Required for code contracts.")]
		private void ObjectInvariant() {
			// The language, the command and the icon are always present.
			Contract.Invariant(this.language != null);
			Contract.Invariant(this.selectCommand != null);
			Contract.Invariant(this.icon != null);
		}

		#endregion

		#region Methods

		/// <summary>
		/// The collection is optional; without it, no siblings are updated.
		/// </summary>
		internal LanguageViewModel(LocalizationLanguage language, IEnumerable<LanguageViewModel> languageCollection = null) {
			Contract.Requires(language != null);

			this.language = language;
			this.languageCollection = languageCollection;
			this.icon = new Lazy<ImageSource>(() => ApplicationHelper.GetFlagIcon(language.CultureName, language.IconPath), threadSafeFieldInit);
			this.selectCommand = new Lazy<ICommand>(this.getSelectCommand, threadSafeFieldInit);
		}

		/// <summary>
		/// Deselects the other languages in the collection.
		/// </summary>
		private void updateLanguagesInCollection() {
			if (this.languageCollection != null) {
				foreach (var other in this.languageCollection) {
					if (!ReferenceEquals(other, this))
						other.setSelected(false);
				}
			}
		}

		private void setSelected(bool value) {
			if (this.isSelected != value) {
				this.isSelected = value;
				this.OnPropertyChanged("IsSelected");

				if (value) {
					this.updateLanguagesInCollection();
					this.OnSelected();
				}
			}
		}

		private ICommand getSelectCommand() {
			// The command always selects this language and ignores its parameter.
			return new DelegateCommand(p => this.setSelected(true));
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets a value indicating whether this <see cref="LanguageViewModel"/> is selected.
		/// </summary>
		/// <value><c>true</c> if this <see cref="LanguageViewModel"/> is selected; otherwise, <c>false</c>.</value>
		public bool IsSelected {
			get { return this.isSelected; }
			set { this.setSelected(value); }
		}

		/// <summary>
		/// Gets the image that represents current language.
		/// </summary>
		/// <value>The image that represents current language.</value>
		public ImageSource Icon {get {return this.icon.Value;}}

		/// <summary>
		/// Gets the command that selects this language.
		/// </summary>
		public ICommand SelectCommand {get {return this.selectCommand.Value;}}

		/// <summary>
		/// Gets the language this view model represents.
		/// </summary>
		public LocalizationLanguage Language {get {return this.language;}}

		#region Methods

		#region INotifyPropertyChanged

		/// <summary>
		/// Language name shown in the UI.
		/// </summary>
		public override string DisplayName {get {return this.language.DisplayName;} protected set { }}

		#endregion

		#endregion

		#endregion

		#region Events

		/// <summary>
		/// Occurs when language is selected.
		/// </summary>
		public event EventHandler<LocalizationLanguageEventArgs> Selected {
			add { this.selected += value; }
			remove { this.selected -= value; }
		}

		/// <summary>
		/// Handles the <see cref="Selected"/> event.
		/// </summary>
		private void OnSelected() {
			this.OnEvent(this.selected, new LocalizationLanguageEventArgs(this.language));
		}

		#endregion
	}
}
