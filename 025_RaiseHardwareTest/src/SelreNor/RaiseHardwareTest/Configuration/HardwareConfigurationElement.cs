#region Using Directives

using System;
using System.Configuration;

using SelreNor.RaiseHardwareTest.Hardware;

#endregion

namespace SelreNor.RaiseHardwareTest.Configuration
{
	/// <summary>
	/// Предоставляет настройки для конфигурации аппаратуры.
	/// </summary>
	internal sealed class HardwareConfigurationElement : ConfigurationElement
	{
		#region Constants

		/// <summary>
		/// Attribute names as written in the config file; renaming them breaks existing files.
		/// </summary>
		private const string propSettingsPath = "settings";

		private const string propPluginsMask = "plugins";

		#endregion

		#region Constructors

		/// <summary>
		/// Инициализирует новый экземпляр <see cref="HardwareConfigurationElement"/>.
		/// </summary>
		public HardwareConfigurationElement()
		{ }

		/// <summary>
		/// Инициализирует новый экземпляр <see cref="HardwareConfigurationElement"/>.
		/// </summary>
		/// <param name="settingsPath">Путь к файлу настроек аппаратуры.</param>
		/// <param name="pluginsMask">Путь к плагинам для аппаратуры.</param>
		public HardwareConfigurationElement(string settingsPath, string pluginsMask)
		{
			// Nulls are rejected here because CreateHardwareConfiguration calls Trim on both
			// values.
			if (settingsPath == null) throw new ArgumentNullException("settingsPath");
			if (pluginsMask == null) throw new ArgumentNullException("pluginsMask");

			SettingsPath = settingsPath;
			PluginsMask = pluginsMask;
		}

		#endregion

		#region Configuration Properties

		/// <summary>
		/// Возвращает или задает путь к файлу настроек аппаратуры.
		/// </summary>
		[ConfigurationProperty(propSettingsPath, IsRequired = false, DefaultValue = "HardwareSettings.xml")]
		public string SettingsPath
		{
			get { return (string)base[propSettingsPath]; }
			set { base[propSettingsPath] = value; }
		}

		/// <summary>
		/// Возвращает или задает путь к плагинам для аппаратуры.
		/// </summary>
		[ConfigurationProperty(propPluginsMask, IsRequired = false, DefaultValue = "Raise.Hardware.*.dll")]
		public string PluginsMask
		{
			get { return (string)base[propPluginsMask]; }
			set { base[propPluginsMask] = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Whitespace-only values fall back to the same defaults as the attributes, so "  " for
		/// plugins becomes "Raise.Hardware.*.dll".
		/// </summary>
		public HardwareConfiguration CreateHardwareConfiguration()
		{
			string usingSettingsPath = SettingsPath.Trim();
			string usingPluginsMask = PluginsMask.Trim();

			return new HardwareConfiguration(
				usingSettingsPath.Length > 0 ? usingSettingsPath : "HardwareSettings.xml",
				usingPluginsMask.Length > 0 ? usingPluginsMask : "Raise.Hardware.*.dll"
				);
		}

		#endregion
	}
}
