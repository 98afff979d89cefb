using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Reflection;
using Ralsavel.ObjectModel;

namespace RaiseHardwareTest.Hardware {
	/// <summary>
	/// Process-wide singleton listing information about the loaded hardware plugins.
	/// </summary>
	internal sealed class HardwarePluginInfoCollection : Singleton<HardwarePluginInfoCollection>,
		IEnumerable<HardwarePluginInfo> {
		/// <summary>
		/// Created only through <see cref="Singleton{T}.Instance"/>.
		/// </summary>
		private HardwarePluginInfoCollection() {
			this.info = new ObjectCollection<HardwarePluginInfo>();
		}

		/// <summary>
		/// Builds plugin information from the assembly and adds it; the assembly must not be null.
		/// </summary>
		public void AddPluginInfo(Assembly pluginAssembly) {
			Contract.Requires(pluginAssembly != null);

			this.AddPluginInfo(new HardwarePluginInfo(pluginAssembly));
		}
		#region Fields

		/// <summary>
		/// Collection containing information about hardware plugins.
		/// </summary>
		private readonly ObjectCollection<HardwarePluginInfo> info;

		#endregion

		#region Class Members

		/// <summary>
		/// Adds information that has already been built; it must not be null.
		/// </summary>
		public void AddPluginInfo(HardwarePluginInfo pluginInfo) {
			Contract.Requires(pluginInfo != null);

			this.info.Add(pluginInfo);
		}

		/// <summary>
		/// Re-reads the localized texts of every entry (only fake entries have any).
		/// </summary>
		public void UpdateLocalization() {
			foreach (var pluginInfo in this)
				pluginInfo.UpdateLocalization();
		}

		#endregion

		#region Implementation of IEnumerable

		/// <summary>
		/// Returns an enumerator that iterates through the collection.
		/// </summary>
		/// <returns>
		/// A <see cref="T:System.Collections.Generic.IEnumerator`1"/> that can be used to iterate through the collection.
		/// </returns>
		public IEnumerator<HardwarePluginInfo> GetEnumerator() {
			return this.info.GetEnumerator();
		}

		/// <summary>
		/// Returns an enumerator that iterates through a collection.
		/// </summary>
		/// <returns>
		/// An <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.
		/// </returns>
		IEnumerator IEnumerable.GetEnumerator() {
			return this.GetEnumerator();
		}

		#endregion
	}
}
