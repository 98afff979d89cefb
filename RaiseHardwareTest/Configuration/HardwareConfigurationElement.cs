/*
 * Maps a configuration element with optional "settings" and "plugins" attributes to string
 * properties and turns them into a HardwareConfiguration. Values come from the configuration file
 * or from the two-argument constructor. CreateHardwareConfiguration trims both values and, when a
 * value is blank, falls back to the same defaults the attributes declare.
 */
using System;
using System.Configuration;
using System.Diagnostics.Contracts;

namespace RaiseHardwareTest.Configuration
{
    sealed class HardwareConfigurationElement : ConfigurationElement
    {
        #region ConfigurationProperties

        /// <summary>
        /// These names must match the attribute names in the configuration file. They are also the
        /// keys the indexer uses in the property getters and setters.
        /// </summary>
        private const string propSettingsPath = "settings";
        private const string propPluginsMask = "plugins";
        #endregion

        #region Constructors

        public HardwareConfigurationElement()
        { }

        public HardwareConfigurationElement(string settingsPath, string pluginsMask)
        {
            Contract.Requires(settingsPath != null);
            Contract.Requires(pluginsMask != null);

            this.SettingsPath = settingsPath;
            this.PluginsMask = pluginsMask;
        }
        #endregion

        #region Properties

        [ConfigurationProperty(propSettingsPath, IsRequired = false, DefaultValue = "HardwareSettings.xml")]
        public string SettingsPath
        {
            get { return (string)this[propSettingsPath]; }
            set { this[propSettingsPath] = value; }
        }
        [ConfigurationProperty(propPluginsMask, IsRequired = false, DefaultValue = "Raise.Hardware.*.dll")]
        public string PluginsMask
        {
            get { return (string)this[propPluginsMask]; }
            set { this[propPluginsMask] = value; }
        }
        #endregion
        #region Methods

        public RaiseHardwareTest.Hardware.HardwareConfiguration CreateHardwareConfiguration()
        {
            // Trimming catches whitespace-only values: settings="  " trims to an empty string and
            // is replaced by "HardwareSettings.xml", so a blank value is not passed on.
            string settingsPath = this.SettingsPath.Trim();
            string pluginsMask = this.PluginsMask.Trim();

            var result = new RaiseHardwareTest.Hardware.HardwareConfiguration
                (
                    settingsPath.Length > 0 ? settingsPath : "HardwareSettings.xml",
                    pluginsMask.Length > 0 ? pluginsMask : "Raise.Hardware.*.dll"
                );

            Contract.Ensures(Contract.Result<RaiseHardwareTest.Hardware.HardwareConfiguration>() != null);

            return result;
        }
        #endregion
    }
}
