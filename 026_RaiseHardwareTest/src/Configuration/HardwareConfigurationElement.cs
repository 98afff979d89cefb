using System;
using System.Configuration;
using System.Diagnostics.Contracts;

namespace RaiseHardwareTest.Configuration {
	/// <summary>
	/// Configuration element for the hardware settings: the settings file path and the plugin file
	/// mask. Both attributes are optional and fall back to the defaults in ApplicationHelper.
	/// </summary>
	internal sealed class HardwareConfigurationElement : ConfigurationElement {
		#region Properties

		/// <summary>
		/// Attribute names as they appear in the configuration file; renaming them breaks existing
		/// files.
		/// </summary>
		private const string
			propSettingsPath = "settings",
			propPluginsMask  = "plugins";

		/// <summary>
		/// Relative path to the hardware settings file. When the attribute is absent, it defaults
		/// to DefaultHardwareSettingsPath.
		/// </summary>
		[ConfigurationProperty(propSettingsPath,
			IsRequired = false,
			DefaultValue = ApplicationHelper.DefaultHardwareSettingsPath)]
		public string SettingsPath {
			get { return default(string); }
			set { }
		}

		/// <summary>
		/// File mask used to find plugin assemblies, for example "Raise.Hardware.*.dll" when the
		/// attribute is absent.
		/// </summary>
		[ConfigurationProperty(propPluginsMask,
			IsRequired = false,
			DefaultValue = ApplicationHelper.DefaultHardwarePluginsMask)]
		public string PluginsMask {
			get { return default(string); }
			set { }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Creates a new instance of the <see cref="HardwareConfigurationElement"/> class.
		/// </summary>
		public HardwareConfigurationElement() { }

		/// <summary>
		/// Creates a new instance of the <see cref="HardwareConfigurationElement"/> class.
		/// </summary>
		/// <param name="settingsPath">Relative path to file containing hardware settings.</param>
		/// <param name="pluginsMask">Mask for files containing hardware plugins.</param>
		public HardwareConfigurationElement(string settingsPath, string pluginsMask) {
			// Null is rejected, but an empty string passes this check.
			Contract.Requires<ArgumentNullException>(settingsPath != null);
			Contract.Requires<ArgumentNullException>(pluginsMask != null);
		}

		#endregion
	}
}
