/*
 * Configuration section collection of language elements, keyed by culture name. It uses add,
 * remove and clear map semantics. Elements are read by position or by culture name.
 * GetLocalizationLanguages turns each element into a LocalizationLanguage.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics.Contracts;
using System.Linq;
using Raise.Presentation.Localization;

namespace RaiseHardwareTest.Configuration
{
	internal sealed class LocalizationLanguageCollection : ConfigurationElementCollection
	{
		#region Constructors
		public LocalizationLanguageCollection()
		{
		}
		#endregion

		#region Overrided Properties & Methods
		public override ConfigurationElementCollectionType CollectionType
		{
			// AddRemoveClearMap lets configuration files use add, remove and clear entries for
			// this collection.
			get { return ConfigurationElementCollectionType.AddRemoveClearMap; }
		}

		protected override ConfigurationElement CreateNewElement()
		{
			ConfigurationElement result = new LocalizationLanguageElement();

			Contract.Ensures(Contract.Result<ConfigurationElement>() != null);

			return result;
		}

		/// <summary>
		/// The culture name is the map key, so two elements with the same culture name cannot both
		/// be added.
		/// </summary>
		protected override object GetElementKey(ConfigurationElement element)
		{
			Contract.Requires(element != null);

			object result = ((LocalizationLanguageElement)element).CultureName;

			Contract.Ensures(Contract.Result<object>() != null);

			return result;
		}
		#endregion

		#region Public Members
		#region Properties
		public LocalizationLanguageElement this[int index]
		{
			get
			{
				LocalizationLanguageElement result = (LocalizationLanguageElement)BaseGet(index);

				Contract.Ensures(Contract.Result<LocalizationLanguageElement>() != null);

				return result;
			}
			set
			{
				// Setting an index replaces the element there, or inserts a new one if that
				// position is empty.
				if (BaseGet(index) != null)
					BaseRemoveAt(index);

				BaseAdd(index, value);
			}
		}

		public LocalizationLanguageElement this[string cultureName]
		{
			// The base lookup returns null when no element has that culture name.
			get { return (LocalizationLanguageElement)BaseGet(cultureName); }
		}
		#endregion

		public int IndexOf(LocalizationLanguageElement element)
		{
			return BaseIndexOf(element);
		}

		public void Add(LocalizationLanguageElement element)
		{
			Contract.Requires(element != null);

			BaseAdd(element);
		}

		public void Remove(LocalizationLanguageElement element)
		{
			// An element that is not in the collection is ignored. Removal goes by its culture
			// name, not by identity.
			if (BaseIndexOf(element) >= 0)
				BaseRemove(element.CultureName);
		}

		public void RemoveAt(int index)
		{
			BaseRemoveAt(index);
		}

		public void Clear()
		{
			BaseClear();
		}

		/// <summary>
		/// The query is deferred: each enumeration builds fresh LocalizationLanguage objects from
		/// the elements present at that moment.
		/// </summary>
		public IEnumerable<LocalizationLanguage> GetLocalizationLanguages()
		{
			IEnumerable<LocalizationLanguage> result = from LocalizationLanguageElement element in this
											           select element.CreateLocalizationLanguage();

			Contract.Ensures(Contract.Result<IEnumerable<LocalizationLanguage>>() != null);

			return result;
		}
		#endregion LocalizationLanguageCollection
	}
}
