/*
 * Maps a custom configuration section onto an optional hardware element and a collection of
 * supported languages.
 */
using System.Configuration;

namespace RaiseHardwareTest.Configuration {
	internal sealed class CustomSettingsSection : ConfigurationSection {
		#region Constants

		/// <summary>
		/// These strings are the XML names the configuration system matches, so changing one
		/// changes the markup the section expects.
		/// </summary>
		private const string
			propHardwareConfiguration = "hardware",
			propSupportedLanguages    = "supportedLanguages",
			addLanguage               = "language",
			removeLanguage            = "remove",
			clearLanguages            = "clear";

		#endregion

		#region Properties

		[ConfigurationProperty(propHardwareConfiguration, IsRequired = false)]
		public HardwareConfigurationElement Hardware {
			get { return default(HardwareConfigurationElement); }
			set { }
		}

		/// <summary>
		/// IsDefaultCollection lets language entries sit directly inside the section, with their
		/// add, remove and clear tags renamed.
		/// </summary>
		[ConfigurationProperty(
			propSupportedLanguages,
			IsDefaultCollection = true)]
		[ConfigurationCollection(
			typeof(LocalizationLanguageCollection),
			AddItemName = addLanguage,
			RemoveItemName = removeLanguage,
			ClearItemsName = clearLanguages)]
		public LocalizationLanguageCollection SupportedLanguages {
			get { return default(LocalizationLanguageCollection); }
			set { }
		}

		#endregion
	}
}
