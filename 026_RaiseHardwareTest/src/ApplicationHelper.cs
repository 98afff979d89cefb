using System;
using System.Diagnostics.Contracts;
using System.Windows.Media;
using RaiseHardwareTest.Hardware;

namespace RaiseHardwareTest {
	/// <summary>
	/// Contains helper methods and data related to the application.
	/// </summary>
	internal static class ApplicationHelper {
		#region Constants

		/// <summary>
		/// The number of digits for any distance.
		/// </summary>
		public const int DistanceValueMaxDigits = 2;

		/// <summary>
		/// Name of the configuration section read by CustomSettingsSection.
		/// </summary>
		public const string CustomSettingsConfigurationSection = "customSettings";

		/// <summary>
		/// Fallback values used by HardwareConfigurationElement attributes; changing them changes
		/// behaviour whenever the configuration omits these attributes.
		/// </summary>
		public const string DefaultHardwareSettingsPath = "HardwareSettings.xml";
		public const string DefaultHardwarePluginsMask  = "Raise.Hardware.*.dll";

		/// <summary>
		/// The relative path to the application small icon.
		/// </summary>
		private const string iconPath = "Images/AppIcon.ico";

		/// <summary>
		/// The relative path to the product image.
		/// </summary>
		private const string productImagePath = "Images/Raise.png";

		/// <summary>
		/// The relative path to the company image.
		/// </summary>
		private const string companyImagePath = "Images/SelreNor.png";

		#endregion

		#region Fields

		/// <summary>
		/// Contains configuration of hardware.
		/// </summary>
		private static readonly Lazy<HardwareConfiguration> _hardwareConfiguration;

		/// <summary>
		/// The application small icon.
		/// </summary>
		private static readonly ImageSource
			icon,
			productImage,
			companyImage;

		/// <summary>
		/// Application version string.
		/// </summary>
		private static readonly string version;

		/// <summary>
		/// Contains collection of flag icons.
		/// </summary>
		private static readonly System.Collections.Generic.IDictionary<string, ImageSource> _flags;

		#endregion

		#region Methods

		/// <summary>
		/// Rounds a distance to the given number of digits, for example 1.2345 with 2 digits gives
		/// 1.23. The digit count must not be negative.
		/// </summary>
		public static double GetRoundedDistanceValue(double value, int maxDigits) {
			Contract.Requires(maxDigits >= 0);
			return default(double);
		}

		/// <summary>
		/// Adds the languages from the custom settings section to the application.
		/// </summary>
		public static void RegisterSupportedLanguages() {
		}

		private static ImageSource getExternalImage(string imagePath) {
			return default(ImageSource);
		}

		private static ImageSource getFileImage(string imagePath) {
			return default(ImageSource);
		}

		/// <summary>
		/// Tries each image loader in order; the path and the loader array must not be null.
		/// </summary>
		private static ImageSource getIcon(string imagePath, params Func<string, ImageSource>[] getImageSourceActions) {
			Contract.Requires(imagePath != null);
			Contract.Requires(getImageSourceActions != null);
			return default(ImageSource);
		}

		/// <summary>
		/// Flag icon for a culture; the path is optional and the culture name is required.
		/// </summary>
		public static ImageSource GetFlagIcon(string cultureName, string imagePath = null) {
			Contract.Requires(cultureName != null);
			return default(ImageSource);
		}

		#endregion
	}
}
