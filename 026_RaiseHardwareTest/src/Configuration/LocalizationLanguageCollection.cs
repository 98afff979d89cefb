using System.Configuration;
using System.Diagnostics.Contracts;
using Raise.Presentation.Localization;

namespace RaiseHardwareTest.Configuration {
	/// <summary>
	/// Collection of supported interface languages, keyed by culture name.
	/// </summary>
	internal sealed class LocalizationLanguageCollection : ConfigurationElementCollection {
		#region Methods

		/// <summary>
		/// When overridden in a derived class, creates a new <see cref="T:System.Configuration.ConfigurationElement"/>.
		/// </summary>
		/// <returns>
		/// A newly created <see cref="T:System.Configuration.ConfigurationElement"/>.
		/// </returns>
		protected override ConfigurationElement CreateNewElement() {
			// The configuration system calls this for each "language" item it reads.
			return default(ConfigurationElement);
		}

		/// <summary>
		/// Gets the element key for a specified configuration element when overridden in a derived class.
		/// </summary>
		/// <returns>
		/// An <see cref="T:System.Object"/> that acts as the key for the specified <see cref="T:System.Configuration.ConfigurationElement"/>.
		/// </returns>
		/// <param name="element">The <see cref="T:System.Configuration.ConfigurationElement"/> to return the key for.</param>
		protected override object GetElementKey(ConfigurationElement element) {
			// The key decides which entries "remove" matches and which ones count as duplicates.
			return default(object);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Write-only indexer by position.
		/// </summary>
		public LocalizationLanguageElement this[int index] {
			set { }
		}

		/// <summary>
		/// Lookup by culture name, which is the element key; it hides the base indexer.
		/// </summary>
		public new LocalizationLanguageElement this[string cultureName] {get {return default(LocalizationLanguageElement);}}

		public override ConfigurationElementCollectionType CollectionType {get {return default(ConfigurationElementCollectionType);}}

		#endregion

		#region Methods

		/// <summary>
		/// Position of the element within the collection.
		/// </summary>
		public int IndexOf(LocalizationLanguageElement element) {
			return default(int);
		}

		public void Add(LocalizationLanguageElement element) {
			// Null elements are not allowed in the collection.
			Contract.Requires(element != null);
		}

		public void Remove(LocalizationLanguageElement element) {}

		public void RemoveAt(int index) {}

		public new void Clear() {}

		#endregion
	}
}
