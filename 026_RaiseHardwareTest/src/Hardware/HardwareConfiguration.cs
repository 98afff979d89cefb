using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace RaiseHardwareTest.Hardware {
	/// <summary>
	/// Checked, non-blank hardware settings path and plugin mask.
	/// </summary>
	internal sealed class HardwareConfiguration {
		/// <summary>
		/// Initializes a new instance of the <see cref="HardwareConfiguration"/> class.
		/// </summary>
		/// <param name="settingsPath">Relative path to the XML file containing hardware settings.</param>
		/// <param name="pluginsMask">Mask for files containing hardware plugins.</param>
		public HardwareConfiguration(string settingsPath, string pluginsMask) {
			// Whitespace-only values are rejected, unlike the configuration element, which rejects
			// only null.
			Contract.Requires<ArgumentException>(!string.IsNullOrWhiteSpace(settingsPath));
			Contract.Requires<ArgumentException>(!string.IsNullOrWhiteSpace(pluginsMask));
		}
		#region Fields

		/// <summary>
		/// Contains relative (from executable location) path to XML file containing hardware settings.
		/// </summary>
		private readonly string settingsPath;

		/// <summary>
		/// Contains mask for files with hardware plugins. Files that satisfy this mask will be treated as hardware plugins.
		/// </summary>
		private readonly string pluginsMask;

		/// <summary>
		/// Both values must stay non-blank for the whole lifetime of the object.
		/// </summary>
		[ContractInvariantMethod]
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic",
			Justification = "Required for code contracts.")]
		private void ObjectInvariant() {
			Contract.Invariant(!string.IsNullOrWhiteSpace(settingsPath));
			Contract.Invariant(!string.IsNullOrWhiteSpace(pluginsMask));
		}

		#endregion
	}
}
