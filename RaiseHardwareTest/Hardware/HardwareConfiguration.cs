/*
 * Immutable pair of the settings file path and the file mask used to find plugin files. The
 * constructor rejects null, empty or whitespace values for either one. This guarantee is stated
 * again as getter postconditions and class invariants.
 */
using System;
using System.Diagnostics.Contracts;

namespace RaiseHardwareTest.Hardware
{
	internal sealed class HardwareConfiguration
	{
		#region Variables
		private readonly string settingsPath;
		private readonly string pluginsMask;
		#endregion

		public HardwareConfiguration(string settingsPath, string pluginsMask)
		{
			// Validation uses exceptions rather than contracts, so it also holds in builds where
			// contracts are removed.
			if (string.IsNullOrWhiteSpace(settingsPath))
				throw new ArgumentException("Invalid settings path.", "settingsPath");
			if (string.IsNullOrWhiteSpace(pluginsMask))
				throw new ArgumentException("Invalid plugins mask.", "pluginsMask");

			this.settingsPath = settingsPath;
			this.pluginsMask = pluginsMask;
		}

		#region Properties
		public string SettingsPath
		{
			get
			{
				string result = this.settingsPath;

				Contract.Ensures(!string.IsNullOrWhiteSpace(Contract.Result<string>()));

				return result;
			}
		}

		public string PluginsMask
		{
			get
			{
				string result = this.pluginsMask;

				Contract.Ensures(!string.IsNullOrWhiteSpace(Contract.Result<string>()));

				return result;
			}
		}
		#endregion

		#region Contract Invariants
		/// <summary>
		/// The invariants repeat the constructor's checks; the readonly fields cannot change
		/// afterward.
		/// </summary>
		[ContractInvariantMethod]
		private void SurfaceFabricContractInvariants()
		{
			Contract.Invariant(!string.IsNullOrWhiteSpace(this.settingsPath));
			Contract.Invariant(!string.IsNullOrWhiteSpace(this.pluginsMask));
		}
		#endregion
	}
}
