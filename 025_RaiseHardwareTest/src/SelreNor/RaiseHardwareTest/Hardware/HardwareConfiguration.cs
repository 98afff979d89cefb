using System;

namespace SelreNor.RaiseHardwareTest.Hardware
{
    /// <summary>
    /// Stores a configuration for RAISE-hardware instantiation.
    /// </summary>
    internal sealed class HardwareConfiguration
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="HardwareConfiguration"/> class.
        /// </summary>
        /// <param name="settingsPath">Path to hardware settings file.</param>
        /// <param name="pluginsMask">Plug-ins mask.</param>
        public HardwareConfiguration(string settingsPath, string pluginsMask)
        {
            // Null, empty and whitespace-only values are rejected, so both properties always
            // return a non-blank string.
            if (String.IsNullOrWhiteSpace(settingsPath))
                throw new ArgumentException("Invalid settings path.", "settingsPath");
            if (String.IsNullOrWhiteSpace(pluginsMask))
                throw new ArgumentException("Invalid plugins mask.", "pluginsMask");

            // Both values are stored as given, without trimming, and never change after
            // construction.
            this.settingsPath = settingsPath;
            this.pluginsMask = pluginsMask;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns path to hardware settings.
        /// </summary>
        public string SettingsPath
        {
            get { return settingsPath; }
        }

        /// <summary>
        /// Returns plug-ins mask.
        /// </summary>
        public string PluginsMask
        {
            get { return pluginsMask; }
        }

        #endregion

        #region Private fields

        private readonly string settingsPath;
        private readonly string pluginsMask;

        #endregion
    }

}
