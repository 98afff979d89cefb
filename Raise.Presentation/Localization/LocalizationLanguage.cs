/*
 * Describes one language choice by culture name, display name and icon path, and is built only
 * through Create or CreateInvariant. The CultureInfo is resolved on demand and held only weakly,
 * so it is looked up again after the runtime collects it. A lock keeps the check and the reload
 * together. DisplayName falls back to the culture's English name the first time it is read without
 * one.
 */
using System;
using System.Globalization;

namespace Raise.Presentation.Localization
{
	public sealed class LocalizationLanguage
	{
		public const string InvariantCultureName = "Invariant";



		private readonly bool isInvariant;
		private readonly string cultureName;
		private string displayName;
		private readonly string iconPath;

		/// <summary>
		/// Held weakly so the culture object is not pinned by this instance and can be rebuilt when
		/// needed.
		/// </summary>
		private WeakReference cultureInfo;		// Переподгружаемый объект
		private readonly object syncObject = new object();



		private LocalizationLanguage(string cultureName,
			string displayName, string iconPath, bool isInvariant)
		{
			this.isInvariant = isInvariant;
			this.cultureName = cultureName;
			this.displayName = displayName;
			this.iconPath = iconPath;
		}



		public bool IsInvariant
		{
			get
			{
				return this.isInvariant;
			}
		}

		public string CultureName
		{
			get
			{
				return this.cultureName;
			}
		}

		public string DisplayName
		{
			get
			{
				// The fallback is cached into displayName, so the culture lookup happens only on
				// the first read.
				if (this.displayName == null)
					this.displayName = CultureInfo.EnglishName;
				return this.displayName;
			}
		}

		public string IconPath
		{
			get
			{
				return this.iconPath;
			}
		}

		public CultureInfo CultureInfo
		{
			get
			{
				#region lock

				lock (this.syncObject)
				{
					// The invariant language never resolves by name and always maps to
					// CultureInfo.InvariantCulture.
					if (this.cultureInfo == null || !this.cultureInfo.IsAlive)
					{
						var c = this.isInvariant ?
							CultureInfo.InvariantCulture : CultureInfo.GetCultureInfo(this.CultureName);
						this.cultureInfo = new WeakReference(c);

						// Returns the strong local reference, so the caller gets a live object
						// even though the field stores only a weak one.
						return c;
					}

					return (CultureInfo)this.cultureInfo.Target;
				}

				#endregion
			}
		}



		public static LocalizationLanguage Create(string cultureName,
			string displayName = null, string iconPath = null)
		{
			#region Contracts

			if (cultureName == null)
				throw new ArgumentNullException("cultureName");
			// A null display name is allowed, while a non-null one must pass
			// MessageHelper.MessageIsValid.
			if (!MessageHelper.MessageIsValid(displayName) && displayName != null)
				throw new ArgumentException("displayName");

			#endregion

			return new LocalizationLanguage(cultureName, displayName, iconPath, false);
		}
	
		public static LocalizationLanguage CreateInvariant(
			string displayName = null, string iconPath = null)
		{
			// The CultureName becomes the fixed text "Invariant", and the true flag makes
			// CultureInfo ignore that name.
			return new LocalizationLanguage(LocalizationLanguage.InvariantCultureName,
				displayName, iconPath, true);
		}
	}
}
