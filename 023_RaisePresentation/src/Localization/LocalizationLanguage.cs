/*
 * Describes one language the UI can switch to: a culture name, a display name, an icon path and
 * whether it is the invariant one. The constructor is private, so instances come only from inside
 * the class. It requires a non-null culture name and accepts a display name that is either null or
 * passes MessageHelper.MessageIsValid.
 */
using System;
using System.Diagnostics.Contracts;
using Raise.Presentation.Properties;

namespace Raise.Presentation.Localization
{
    public sealed class LocalizationLanguage
    {
        public const string InvariantCultureName = "Invariant";

        #region Fields

        private readonly bool isInvariant;
        private readonly string cultureName;
        private string displayName;
        private readonly string iconPath;
        /// <summary>
        /// Weak reference, so the cached CultureInfo may be collected at any time and any reader
        /// must cope with a dead target.
        /// </summary>
        private WeakReference cultureInfo;
        private readonly object syncObject = new object();

        #endregion //Fields

        #region Constructor

        private LocalizationLanguage(string cultureName, string displayName, string iconPath, bool isInvariant)
        {
            Contract.Requires(cultureName != null);
            Contract.Requires(MessageHelper.MessageIsValid(displayName) || displayName == null);
        }

        #endregion //Constructor
        #region Prolerties

        public bool IsInvariant
        {
            get
            {
                return default(bool);
            }
        }

        public string DisplayName
        {
            get
            {
                // The postcondition checks the displayName field rather than the returned value,
                // so the field must be valid by the time the getter ends, even though the
                // constructor allows null.
                Contract.Ensures(MessageHelper.MessageIsValid(displayName));
                return default(string);
            }
        }
        public string IconPath
        {
            get
            {
                return default(string);
            }
        }

        #endregion //Properties
    }
}
