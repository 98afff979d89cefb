using SelreNor.Raise.Presentation.Localization;
using SelreNor.Raise.Presentation.ViewModel;
using SelreNor.RaiseHardwareTest.Hardware;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SelreNor.RaiseHardwareTest.ViewModel
{
    /// <summary>
    /// ViewModel class that represents all data and the behavior of "About" dialog window.
    /// </summary>
    internal sealed class AboutViewModel : ViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AboutViewModel"/> class.
        /// </summary>
        public AboutViewModel(IEnumerable<HardwarePluginInfo> pluginsInfo, string productVersionTemplate = "{0}", string releaseVersionTemplate = "{0}")
        {
            // The plug-in sequence is copied into a new collection, so later changes to the
            // caller's sequence are not reflected; a null sequence throws here.
            this.pluginsInfo = new ObservableCollection<HardwarePluginInfo>(pluginsInfo);
            this.productVersionTemplate = productVersionTemplate;
            this.releaseVersionTemplate = releaseVersionTemplate;
            // The version is read once at construction and not refreshed later.
            versionString = Release.Version;
        }

        #region Properties

        /// <summary>
        /// Returns collection of information about RAISE-hardware plug-ins.
        /// </summary>
        public ObservableCollection<HardwarePluginInfo> PluginsInfo
        {
            get { return pluginsInfo; }
        }

        /// <summary>
        /// Returns logo of Raise Test.
        /// </summary>
        public System.Windows.Media.ImageSource ProductLogo
        {
            get { return ApplicationHelper.ProductImage; }
        }

        /// <summary>
        /// Returns logo of product's company.
        /// </summary>
        public System.Windows.Media.ImageSource CompanyLogo
        {
            get { return ApplicationHelper.CompanyImage; }
        }

        /// <summary>
        /// Returns Raise Test version.
        /// </summary>
        public string ProductVersion
        {
            // The release template wraps the raw version and the product template wraps that
            // result. With both defaults of "{0}" and a version of "1.2", the result is "1.2".
            get { return string.Format(productVersionTemplate, string.Format(releaseVersionTemplate, versionString)); }
        }

        #endregion

        #region Private fields

        private readonly ObservableCollection<HardwarePluginInfo> pluginsInfo;
        /// <summary>
        /// A template with a placeholder other than {0} makes string.Format throw when
        /// ProductVersion is read.
        /// </summary>
        private string productVersionTemplate, releaseVersionTemplate;

        // Represents Raise Test version data stored in Release.cs file of Raise
        private string versionString;

        #endregion
    }
}
