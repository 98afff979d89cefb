/*
 * Maps one language entry of the configuration (culture name, display text, icon path) to
 * properties and builds a LocalizationLanguage from it. A null, empty or "Invariant" culture name
 * selects the invariant language. Any other name is passed to LocalizationLanguage.Create together
 * with the display text and icon.
 */
using System.Configuration;
using System.Diagnostics.Contracts;
using System.IO;
using System.Windows;
using Raise.Presentation.Localization;

namespace RaiseHardwareTest.Configuration
{
    sealed class LocalizationLanguageElement : ConfigurationElement
    {
        #region ConfigurationProperties

        private const string propCultureName = "name";
        private const string propDisplayName = "text";
        private const string propIconPath = "icon";

        #endregion

        #region Constructors

        public LocalizationLanguageElement()
        { }
        public LocalizationLanguageElement(string cultureName, string displayName = null)
        {
            this.CultureName = cultureName;
            this.DisplayName = displayName;
        }
        #endregion

        #region Properties

        /// <summary>
        /// IsKey marks the culture name as this element's key. Its default "Invariant" is one of
        /// the values IsInvariant treats as the invariant culture.
        /// </summary>
        [ConfigurationProperty(propCultureName, IsRequired = false, IsKey = true, DefaultValue = "Invariant")]
        public string CultureName
        {
            get { return (string)this[propCultureName]; }
            set { this[propCultureName] = value; }
        }
        [ConfigurationProperty(propDisplayName, IsRequired = false)]
        public string DisplayName
        {
            get { return (string)this[propDisplayName]; }
            set { this[propDisplayName] = value; }
        }
        [ConfigurationProperty(propIconPath, IsRequired = false, DefaultValue = null)]
        public string IconPath
        {
            get { return (string)this[propIconPath]; }
            set { this[propIconPath] = value; }
        }
        public bool IsInvariant 
        {
            get
            {
                string cultureName = this.CultureName;
                bool result = string.IsNullOrEmpty(cultureName) || cultureName == "Invariant";

                return result;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// An empty display text is turned into null before it is passed on. For example, name=""
        /// text="" gives CreateInvariant(null, IconPath), while name="de-DE" text="" gives
        /// Create("de-DE", null, IconPath).
        /// </summary>
        public LocalizationLanguage CreateLocalizationLanguage()
        {
            string displayName = !string.IsNullOrEmpty(DisplayName) ? DisplayName : null;

            var result = IsInvariant ? LocalizationLanguage.CreateInvariant(displayName, IconPath) : LocalizationLanguage.Create(this.CultureName, displayName, this.IconPath);

            Contract.Ensures(Contract.Result<LocalizationLanguage>() != null);

            return result;
        }
        #endregion
    }
}
