using System;
using System.Diagnostics.Contracts;
using System.Reflection;
using Raise.Presentation.Localization;

namespace RaiseHardwareTest.Hardware {
	/// <summary>
	/// Plugin name and version shown in the UI, refreshed when the language changes.
	/// </summary>
	internal sealed class HardwarePluginInfo : ILocalizable {
		#region Fields

		/// <summary>
		/// Text sources queried again on each localization update.
		/// </summary>
		private readonly Func<string>
			getAssemblyName,
			getVersionString;

		#endregion

		/// <summary>
		/// Cached results of the sources above.
		/// </summary>
		private string
			assemblyName,
			versionString;

		#region Properties

		/// <summary>
		/// Gets the assembly name of current plugin.
		/// </summary>
		/// <value>The assembly name of current plugin.</value>
		public string AssemblyName {get {return default(string);}}

		/// <summary>
		/// Gets the version string of current plugin.
		/// </summary>
		/// <value>The version string of current plugin.</value>
		public string VersionString {get {return default(string);}}

		#endregion

		#region Methods

		/// <summary>
		/// The assembly must not be null.
		/// </summary>
		internal HardwarePluginInfo(Assembly pluginAssembly) {
			Contract.Requires(pluginAssembly != null);
		}

		private HardwarePluginInfo(Func<string> getAssemblyName, Func<string> getVersionString) {}

		/// <summary>
		/// Reloads the cached strings from the sources.
		/// </summary>
		private void updateProperties() {}

		#region Implementation of ILocalizable

		/// <summary>
		/// Re-evaluates the texts so they follow the current language.
		/// </summary>
		public void UpdateLocalization() {}

		#endregion

		#endregion
	}
}
