/*
 * View model for the About screen. It exposes the plugin info list, the product and company
 * images, and a formatted version string. The plugin sequence is copied once into an observable
 * collection. ProductVersion formats the application version with the issue template, then wraps
 * that result in the product template. Each template must hold exactly one placeholder.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.Contracts;
using System.Windows.Media;
using Raise.Presentation;
using Raise.Presentation.ViewModel;
using RaiseHardwareTest.Hardware;

namespace RaiseHardwareTest.ViewModel
{
	[ContractVerification(false)]
	internal sealed class AboutViewModel : ViewModelBase
	{
		#region Variables
		private readonly ObservableCollection<HardwarePluginInfo> pluginsInfo;
		private string productVersionTemplate;
		private string issueVersionTemplate;
		#endregion

		public AboutViewModel(IEnumerable<HardwarePluginInfo> pluginsInfo, string productVersionTemplate = "{0}",
			                  string issueVersionTemplate = "{0}")
		{
			Contract.Requires(pluginsInfo != null);
			Contract.Requires(MessageHelper.TemplateIsValid(productVersionTemplate, paramCount: 1));
			Contract.Requires(MessageHelper.TemplateIsValid(issueVersionTemplate, paramCount: 1));

			// Copying once means later changes to the source sequence do not show here.
			this.pluginsInfo = new ObservableCollection<HardwarePluginInfo>(pluginsInfo);
			this.productVersionTemplate = productVersionTemplate;
			this.issueVersionTemplate = issueVersionTemplate;
		}

		#region Properties
		public ObservableCollection<HardwarePluginInfo> PluginsInfo
		{
			get
			{
				ObservableCollection<HardwarePluginInfo> result = pluginsInfo;

				Contract.Ensures(Contract.Result<ObservableCollection<HardwarePluginInfo>>() != null);

				return result;
			}
		}

		public ImageSource ProductLogo
		{
			get
			{
				// The image comes from ApplicationHelper on each read; nothing is cached here.
				ImageSource result = ApplicationHelper.ProductImage;

				Contract.Ensures(Contract.Result<ImageSource>() != null);

				return result;
			}
		}

		public ImageSource CompanyLogo
		{
			get
			{
				ImageSource result = ApplicationHelper.CompanyImage;
				
				Contract.Ensures(Contract.Result<ImageSource>() != null);

				return result;
			}
		}

		public string ProductVersion
		{
			get
			{
				// Inner template first, then outer. For example, issue "{0} beta" and product
				// "Version {0}" with version 1.2 give "Version 1.2 beta". With both templates left
				// at "{0}", the result is just the version.
				string result = string.Format(productVersionTemplate, string.Format(issueVersionTemplate, ApplicationHelper.Version));

				Contract.Ensures(Contract.Result<string>() != null);

				return result;
			}
		}
		#endregion
	}
}
