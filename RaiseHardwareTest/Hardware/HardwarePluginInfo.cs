/*
 * Name and version display entry for one plugin. An entry made from an assembly copies its name
 * and version once. A placeholder made with CreateFake instead holds two delegates and reruns them
 * on each UpdateLocalization, so the text can follow a language change. A null delegate leaves its
 * value null.
 */
using System;
using System.Diagnostics.Contracts;
using System.Reflection;
using Raise.Hardware;
using Raise.Presentation.Localization;

namespace RaiseHardwareTest.Hardware
{
	[ContractVerification(false)]
	internal sealed class HardwarePluginInfo : ILocalizable
	{
		#region Fields
		/// <summary>
		/// Set only by the placeholder constructor; they stay null for entries built from an
		/// assembly.
		/// </summary>
		private readonly Func<string> getAssemblyName;
		private readonly Func<string> getVersionString;

		private string assemblyName;
		private string versionString;
		#endregion

		#region Contructors

		internal HardwarePluginInfo(Assembly pluginAssembly)
		{
			Contract.Requires(pluginAssembly != null);

			// Values are read once here; with no delegates, later UpdateLocalization calls leave
			// them unchanged.
			AssemblyName name = pluginAssembly.GetName();
			this.assemblyName = name.Name;
			this.versionString = name.Version.ToString();
		}

		private HardwarePluginInfo(Func<string> getAssemblyName, Func<string> getVersionString)
		{
			this.getAssemblyName = getAssemblyName;
			this.getVersionString = getVersionString;

			updateProperties();
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Each delegate that is present overwrites its field; an absent one leaves the field as it
		/// is.
		/// </summary>
		private void updateProperties()
		{
			if (getAssemblyName != null)
				assemblyName = getAssemblyName();

			if (getVersionString != null)
				versionString = getVersionString();
		} // void updateProperties()
		#endregion

		#region Public Members

		#region Properties
		public string AssemblyName
		{
			get { return assemblyName; }
		}

		public string VersionString
		{
			get { return versionString; }
		}
		#endregion

		/// <summary>
		/// Required by ILocalizable: reruns the delegates so placeholder text matches the current
		/// language.
		/// </summary>
		public void UpdateLocalization()
		{
			updateProperties();
		} // HardwarePluginInfo.UpdateLocalization()

		public static HardwarePluginInfo CreateFake(Func<string> getAssemblyName, Func<string> getVersionString)
		{
			HardwarePluginInfo result = new HardwarePluginInfo(getAssemblyName, getVersionString);

			Contract.Ensures(Contract.Result<HardwarePluginInfo>() != null);

			return result;
		}
		#endregion HardwarePluginInfo
	}
}
