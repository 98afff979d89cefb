namespace RaiseHardwareTest.Configuration
{
    using System.Configuration;

    /// <summary>
    /// Представляет пользовательские настройки в конфигурации пользователя.
    /// </summary>
    internal sealed class CustomSettingsSection : ConfigurationSection
    {
        #region Поля

        /// <summary>
        /// Имя свойства <see cref="Hardware" />.
        /// </summary>
        private const string propHardwareConfiguration = "hardware";

        /// <summary>
        /// Имя свойства <see cref="SupportedLanguages" />.
        /// </summary>
        private const string propSupportedLanguages = "supportedLanguages";

        /// <summary>
        /// Имя элемента конфигурации, представляющего язык локализации.
        /// </summary>
        private const string addLanguage = "language";

        /// <summary>
        /// Имя элемента конфигурации, представляющего удаляемый язык локализации.
        /// </summary>
        private const string removeLanguage = "remove";

        /// <summary>
        /// Имя элемента конфигурации, представляющего удаление всех языков локализации из конфигурации.
        /// </summary>
        private const string clearLanguages = "clear";

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomSettingsSection" /> class.
        /// </summary>
        public CustomSettingsSection()
        {
        }

        /// <summary>
        /// Gets or sets the <see cref="HardwareConfigurationElement" />.
        /// </summary>
        [ConfigurationProperty(propHardwareConfiguration, IsRequired = false)]
        public HardwareConfigurationElement Hardware
        {
            // Optional element; the configuration system supplies a default element when it is
            // absent from the file.
            get { return (HardwareConfigurationElement)base[propHardwareConfiguration]; }
            set { base[propHardwareConfiguration] = value; }
        }

        /// <summary>
        /// Получает или задает языки, которые поддерживает приложение.
        /// </summary>
        [ConfigurationProperty(propSupportedLanguages, IsDefaultCollection = true)]
        [ConfigurationCollection(
            typeof(LocalizationLanguageCollection),
            AddItemName = addLanguage,
            RemoveItemName = removeLanguage,
            ClearItemsName = clearLanguages)]
        public LocalizationLanguageCollection SupportedLanguages
        {
            // Default collection, so language entries sit directly in the section; "language"
            // adds, "remove" deletes and "clear" empties entries inherited from higher
            // configuration levels.
            get { return (LocalizationLanguageCollection)base[propSupportedLanguages]; }
            set { base[propSupportedLanguages] = value; }
        }
    }
}
