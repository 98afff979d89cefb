/*
 * Defines a System.Configuration section with an optional hardware element and a collection of
 * supported languages. Each property reads and writes its value through the base indexer, keyed by
 * the constant names below, so the section's XML uses those names as its element and attribute
 * names.
 */
using System;
using System.Configuration;

namespace SelreNor.RaiseHardwareTest.Configuration
{
	/// <summary>
	/// Custom settings of robot.
	/// </summary>
	internal sealed class CustomSettingsSection : ConfigurationSection
	{
		#region Variables
		private const String propHardwareConfiguration  = "hardware";
		private const String propSupportedLanguages     = "supportedLanguages";
		private const String addLanguage                = "language";
		private const String removeLanguage             = "remove";
		private const String clearLanguages             = "clear";
		#endregion

		#region Public functions
		public CustomSettingsSection()
		{}
		#endregion

		#region Properties
		[ConfigurationProperty(propHardwareConfiguration,
			IsRequired = false)]
		public HardwareConfigurationElement Hardware
		{
			get { return (HardwareConfigurationElement)this[propHardwareConfiguration]; }
			set { this[propHardwareConfiguration] = value; }
		}

		/// <summary>
		/// Because this is the default collection, language entries can sit directly inside the
		/// section element. They use the language, remove and clear tags rather than the usual add,
		/// remove and clear.
		/// </summary>
		[ConfigurationProperty(propSupportedLanguages, IsDefaultCollection = true)]
		[ConfigurationCollection(typeof(LocalizationLanguageCollection),
			AddItemName = addLanguage,
			RemoveItemName = removeLanguage, ClearItemsName = clearLanguages)]
		public LocalizationLanguageCollection SupportedLanguages
		{
			get { return (LocalizationLanguageCollection)this[propSupportedLanguages]; }
			set { this[propSupportedLanguages] = value; }
		}
		#endregion
	}
}
