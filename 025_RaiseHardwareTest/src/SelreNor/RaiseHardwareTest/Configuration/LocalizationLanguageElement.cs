#region Using Directives

using System;
using System.Configuration;

using SelreNor.Raise.Presentation.Localization;

#endregion

namespace SelreNor.RaiseHardwareTest.Configuration
{
	/// <summary>
	/// Предоставляет настройки для класса <see cref="LocalizationLanguage"/>.
	/// </summary>
	internal sealed class LocalizationLanguageElement : ConfigurationElement
	{
		#region Constants

		/// <summary>
		/// Attribute name of the culture; also the collection key, so two elements with the same
		/// culture name collide.
		/// </summary>
		private const string propCultureName = "name";

		/// <summary>
		/// Attribute name of the shown language name; an empty value is treated like an absent one.
		/// </summary>
		private const string propDisplayName = "text";

		private const string propIconPath = "icon";

		#endregion

		#region Constructors

		/// <summary>
		/// Инициализирует новый экземпляр <see cref="LocalizationLanguageElement"/>.
		/// </summary>
		public LocalizationLanguageElement()
		{ }

		/// <summary>
		/// Инициализирует новый экземпляр <see cref="LocalizationLanguageElement"/>.
		/// </summary>
		/// <param name="cultureName">Имя фрагмента данных о культуре нейтрального языка. Пустая строка или null - инвариантная культура.</param>
		/// <param name="displayName">Отображаемое имя нейтрального языка. null, чтобы скрыть локализованное название.</param>
		public LocalizationLanguageElement(string cultureName, string displayName = null)
		{
			// An empty or null culture name makes the element invariant, see IsInvariant.
			CultureName = cultureName;
			DisplayName = displayName;
		}

		/// <summary>
		/// Извлекает значение, показывающее, содержит ли данный элемент конфигурации информацию об инвариантной культуре.
		/// </summary>
		public bool IsInvariant
		{
			get
			{
				string cultureName = CultureName;

				// Both an unset name and the literal default "Invariant" count as invariant, so
				// either spelling in the file selects the invariant language.
				return String.IsNullOrEmpty(cultureName) || cultureName == "Invariant";
			}
		}

		#endregion

		#region Configuration Properties

		/// <summary>
		/// Возвращает или задает имя фрагмента данных о культуре нейтрального языка
		/// </summary>
		[ConfigurationProperty(propCultureName, IsRequired = false, IsKey = true, DefaultValue = "Invariant")]
		public string CultureName
		{
			get { return (string)base[propCultureName]; }
			set { base[propCultureName] = value; }
		}

		/// <summary>
		/// Возвращает или задает отображаемое имя нейтрального языка, предоставляемое текущим элементом конфигурации
		/// </summary>
		[ConfigurationProperty(propDisplayName, IsRequired = false)]
		public string DisplayName
		{
			get { return (string)base[propDisplayName]; }
			set { base[propDisplayName] = value; }
		}

		/// <summary>
		/// Возвращает или задает путь к иконке нейтрального языка, предоставляемой текущим элементом конфигурации 
		/// </summary>
		[ConfigurationProperty(propIconPath, IsRequired = false, DefaultValue = null)]
		public string IconPath
		{
			get { return (string)base[propIconPath]; }
			set { base[propIconPath] = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Builds the runtime language; an empty display name is passed as null so the localized
		/// name is hidden rather than shown blank.
		/// </summary>
		public LocalizationLanguage CreateLocalizationLanguage()
		{
			string displayName = DisplayName;
			string usingDisplayName = !String.IsNullOrEmpty(displayName) ? DisplayName : null;

			// The invariant branch ignores CultureName, since "Invariant" or an empty string is
			// not a culture to look up.
			return this.IsInvariant ? LocalizationLanguage.CreateInvariant(usingDisplayName, IconPath)
				: LocalizationLanguage.Create(CultureName, usingDisplayName, IconPath);
		}

		#endregion
	}
}
