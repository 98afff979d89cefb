using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.Contracts;
using Raise.Presentation;
using Raise.Presentation.Localization;
using Raise.Presentation.ViewModel;
using RaiseHardwareTest.Hardware;

namespace RaiseHardwareTest.ViewModel {
	/// <summary>
	/// About screen listing plugin information and version texts.
	/// </summary>
	internal sealed class AboutViewModel : ViewModelBase {
		#region Fields

		/// <summary>
		/// Contains collection of information about currently used plugins.
		/// </summary>
		private readonly ObservableCollection<HardwarePluginInfo> pluginsInfo;

		/// <summary>
		/// The templates are format strings with exactly one placeholder, for example "{0}" applied
		/// to "1.0" gives "1.0".
		/// </summary>
		private string productVersionTemplate;
		private string issueVersionTemplate;

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="AboutViewModel"/> class.
		/// </summary>
		/// <param name="pluginsInfo">Collection of information about currently used hardware plugins.</param>
		/// <param name="productVersionTemplate">The template for product version.</param>
		/// <param name="issueVersionTemplate">The template for issue version.</param>
		public AboutViewModel(
			IEnumerable<HardwarePluginInfo> pluginsInfo,
			string productVersionTemplate = "{0}",
			string issueVersionTemplate = "{0}"
			) {
			Contract.Requires(pluginsInfo != null);
			// A template with a parameter count other than one violates the contract.
			Contract.Requires(MessageHelper.TemplateIsValid(productVersionTemplate, paramCount: 1));
			Contract.Requires(MessageHelper.TemplateIsValid(issueVersionTemplate, paramCount: 1));
		}
	}
}
