using System.Configuration;

namespace RaiseHardwareTest.Configuration {
	/// <summary>
	/// One supported language: culture name, display text and an optional flag icon path.
	/// </summary>
	internal sealed class LocalizationLanguageElement : ConfigurationElement {
		#region Constants

		/// <summary>
		/// Attribute names as written in the configuration file.
		/// </summary>
		private const string
			propCultureName = "name",
			propDisplayName = "text",
			propIconPath    = "icon";

		#endregion

		#region Properties

		/// <summary>
		/// The culture name is the collection key. It defaults to "Invariant" when omitted, so only
		/// one entry can omit it.
		/// </summary>
		[ConfigurationProperty(propCultureName,
			IsRequired = false, IsKey = true,
			DefaultValue = "Invariant")]
		public string CultureName {
			get { return default(string); }
			set { }
		}

		[ConfigurationProperty(propDisplayName, IsRequired = false)]
		public string DisplayName {
			get { return default(string); }
			set { }
		}

		/// <summary>
		/// With no icon path, the flag comes from the culture name instead.
		/// </summary>
		[ConfigurationProperty(propIconPath, IsRequired = false, DefaultValue = null)]
		public string IconPath {
			get { return default(string); }
			set { }
		}

		/// <summary>
		/// True for the invariant culture entry.
		/// </summary>
		public bool IsInvariant {get {return default(bool);}}

		#endregion

		#region Methods

		/// <summary>
		/// Creates a new instance of the <see cref="LocalizationLanguageElement"/> class.
		/// </summary>
		public LocalizationLanguageElement() { }

		/// <summary>
		/// Creates a new instance of the <see cref="LocalizationLanguageElement"/> class.
		/// </summary>
		/// <param name="cultureName">A name of culture of language.</param>
		/// <param name="displayName">A display name of language.</param>
		/// <remarks>The <paramref name="displayName"/> is optional.</remarks>
		public LocalizationLanguageElement(string cultureName, string displayName = null) { }

		#endregion
	}
}
