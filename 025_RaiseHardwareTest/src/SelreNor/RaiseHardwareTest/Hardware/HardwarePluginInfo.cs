using SelreNor.Raise.Presentation.Localization;
using System;
using System.Reflection;

namespace SelreNor.RaiseHardwareTest.Hardware
{
    /// <summary>
    /// Contains information about RAISE-hardware plug-in.
    /// </summary>
    internal sealed class HardwarePluginInfo : ILocalizable
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="HardwarePluginInfo"/> class.
        /// </summary>
        /// <param name="pluginAssembly">Plug-ins assembly.</param>
        internal HardwarePluginInfo(Assembly pluginAssembly)
        {
            // The name and version are read once from the assembly; this path sets no delegates,
            // so UpdateLocalization leaves these values unchanged.
            AssemblyName assemblyName = pluginAssembly.GetName();
            this.assemblyName = assemblyName.Name;
            // An assembly name without a version makes this throw, because Version is dereferenced
            // directly.
            this.versionString = assemblyName.Version.ToString();
        }

        /// <summary>
        /// Initializes a new instance of <see cref="HardwarePluginInfo"/> class.
        /// Is used only for testing purposes.
        /// </summary>
        private HardwarePluginInfo(Func<string> getAssemblyName, Func<string> getVersionString)
        {
            this.getAssemblyName = getAssemblyName;
            this.getVersionString = getVersionString;
            // Values are computed immediately so the properties are filled before the first
            // localization update.
            this.updateProperties();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// A null delegate leaves its field as it is, so a fake may supply only one of the two
        /// values and keep the other null.
        /// </summary>
        private void updateProperties()
        {
            if (getAssemblyName != null)
                this.assemblyName = getAssemblyName.Invoke();
            if (getVersionString != null)
                this.versionString = getVersionString.Invoke();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns plug-ins assembly name.
        /// </summary>
        public string AssemblyName
        {
            get { return assemblyName; }
        }

        /// <summary>
        /// Returns plug-ins assembly version as string.
        /// </summary>
        public string VersionString
        {
            get { return versionString; }
        }

        #endregion

        #region ILocalizable implementation

        /// <summary>
        /// Performs updating of all the properties depending on current language.
        /// </summary>
        public void UpdateLocalization()
        {
            // Only instances built through CreateFake re-read their values here; the delegates are
            // invoked again so the text follows the current language.
            this.updateProperties();
        }

        #endregion

        #region Static methods

        /// <summary>
        /// Creates a new instance of <see cref="HardwarePluginInfo"/> class using method which gets
        /// assembly name and method which gets assembly version as string.
        /// </summary>
        /// <param name="getAssemblyName">Method which gets assembly name.</param>
        /// <param name="getVersionString">Method which gets assembly version as string.</param>
        /// <returns>A new instance of <see cref="HardwarePluginInfo"/> class.</returns>
        public static HardwarePluginInfo CreateFake(Func<string> getAssemblyName, Func<string> getVersionString)
        {
            // Returns an instance whose values come from the given delegates rather than from a
            // real assembly.
            return new HardwarePluginInfo(getAssemblyName, getVersionString);
        }

        #endregion

        #region Private fields

        private readonly Func<string> getAssemblyName;
        private readonly Func<string> getVersionString;
        private string assemblyName;
        private string versionString;

        #endregion
    }

}
