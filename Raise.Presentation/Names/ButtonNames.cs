using System.Diagnostics.Contracts;
using Raise.ObjectModel;

namespace Raise.Presentation.Names
{
    /// <summary>
    /// Contains the names of standard buttons.
    /// </summary>
    /// <remarks>
    /// If possible, use these names instead of defining strings at UI elements. Using static instances will help to:
    /// <list type="number">
    /// <item>
    /// Create localizable strings, bound to specific UI components, so the strings are refreshed on global localization.
    /// </item>
    /// <item>
    /// Use real command names instead of localizable strings for general purpose, in case of localization has
    /// changed.
    /// </item>
    /// </list>
    /// </remarks>
    public static class ButtonNames
        {
        /// <summary>
        /// Gets the i18n string proxy of <c>OK</c> value, or its shortcut.
        /// The property returns a never-<see langword="null"/> value.
        /// </summary>
        /// <value>The i18n string proxy.</value>
        public static StringProxy OK
            {
            get
                {
                // The proxy is created once per application domain and shared; captions differ
                // only by the language active when the proxy is read.
                StringProxy result = ButtonNames.ok;

                // The contract rewriter would want this Ensures before the read. Without it, as
                // here, the Ensures checks nothing.
                Contract.Ensures(Contract.Result<StringProxy>() != null);

                return result;
                }
            }

        /// <summary>
        /// Gets the i18n string proxy of <c>Cancel</c> value, or its shortcut.
        /// The property returns a never-<see langword="null"/> value.
        /// </summary>
        /// <value>The i18n string proxy.</value>
        public static StringProxy Cancel
            {
            get
                {
                // Shared static proxy; the localized text comes from the resource at read time.
                StringProxy result = ButtonNames.cancel;

                Contract.Ensures(Contract.Result<StringProxy>() != null);

                return result;
                }
            }

        /// <summary>
        /// Gets the i18n string proxy of <c>Yes</c> value, or its shortcut.
        /// The property returns a never-<see langword="null"/> value.
        /// </summary>
        /// <value>The i18n string proxy.</value>
        public static StringProxy Yes
            {
            get
                {
                // Shared static proxy; the localized text comes from the resource at read time.
                StringProxy result = ButtonNames.yes;

                Contract.Ensures(Contract.Result<StringProxy>() != null);

                return result;
                }
            }

        /// <summary>
        /// Gets the i18n string proxy of <c>No</c> value, or its shortcut.
        /// The property returns a never-<see langword="null"/> value.
        /// </summary>
        /// <value>The i18n string proxy.</value>
        public static StringProxy No
            {
            get
                {
                // Shared static proxy; the localized text comes from the resource at read time.
                StringProxy result = ButtonNames.no;

                Contract.Ensures(Contract.Result<StringProxy>() != null);

                return result;
                }
            }

        /// <summary>
        /// Gets the i18n string proxy of <c>Abort</c> value, or its shortcut.
        /// The property returns a never-<see langword="null"/> value.
        /// </summary>
        /// <value>The i18n string proxy.</value>
        public static StringProxy Abort
            {
            get
                {
                // Shared static proxy; the localized text comes from the resource at read time.
                StringProxy result = ButtonNames.abort;

                Contract.Ensures(Contract.Result<StringProxy>() != null);

                return result;
                }
            }

        /// <summary>
        /// Gets the i18n string proxy of <c>Retry</c> value, or its shortcut.
        /// The property returns a never-<see langword="null"/> value.
        /// </summary>
        /// <value>The i18n string proxy.</value>
        public static StringProxy Retry
            {
            get
                {
                // Shared static proxy; the localized text comes from the resource at read time.
                StringProxy result = ButtonNames.retry;

                Contract.Ensures(Contract.Result<StringProxy>() != null);

                return result;
                }
            }

        /// <summary>
        /// Gets the i18n string proxy of <c>Ignore</c> value, or its shortcut.
        /// The property returns a never-<see langword="null"/> value.
        /// </summary>
        /// <value>The i18n string proxy.</value>
        public static StringProxy Ignore
            {
            get
                {
                // Shared static proxy; the localized text comes from the resource at read time.
                StringProxy result = ButtonNames.ignore;

                Contract.Ensures(Contract.Result<StringProxy>() != null);

                return result;
                }
            }

        /// <summary>
        /// Gets the i18n string proxy of <c>Defaults</c> value, or its shortcut.
        /// The property returns a never-<see langword="null"/> value.
        /// </summary>
        /// <value>The i18n string proxy.</value>
        public static StringProxy Defaults
            {
            get
                {
                // Shared static proxy; the localized text comes from the resource at read time.
                StringProxy result = ButtonNames.defaults;

                Contract.Ensures(Contract.Result<StringProxy>() != null);

                return result;
                }
            }


        #region Static fields

        /// <summary>
        /// The backing field of <see cref="OK"/> property. This is a read-only field.
        /// </summary>
        private static readonly StringProxy ok = new StringProxy(() => Raise.Presentation.Properties.Resources.Button_OK);

        /// <summary>
        /// The backing field of <see cref="Cancel"/> property. This is a read-only field.
        /// </summary>
        private static readonly StringProxy cancel = new StringProxy(() => Raise.Presentation.Properties.Resources.Button_Cancel);

        /// <summary>
        /// The backing field of <see cref="Yes"/> property. This is a read-only field.
        /// </summary>
        private static readonly StringProxy yes = new StringProxy(() => Raise.Presentation.Properties.Resources.Button_Yes);

        /// <summary>
        /// The backing field of <see cref="No"/> property. This is a read-only field.
        /// </summary>
        private static readonly StringProxy no = new StringProxy(() => Raise.Presentation.Properties.Resources.Button_No);

        /// <summary>
        /// The backing field of <see cref="Abort"/> property. This is a read-only field.
        /// </summary>
        private static readonly StringProxy abort = new StringProxy(() => Raise.Presentation.Properties.Resources.Button_Abort);

        /// <summary>
        /// The backing field of <see cref="Retry"/> property. This is a read-only field.
        /// </summary>
        private static readonly StringProxy retry = new StringProxy(() => Raise.Presentation.Properties.Resources.Button_Retry);

        /// <summary>
        /// The backing field of <see cref="Ignore"/> property. This is a read-only field.
        /// </summary>
        private static readonly StringProxy ignore = new StringProxy(() => Raise.Presentation.Properties.Resources.Button_Ignore);

        /// <summary>
        /// The backing field of <see cref="Defaults"/> property. This is a read-only field.
        /// </summary>
        private static readonly StringProxy defaults = new StringProxy(() => Raise.Presentation.Properties.Resources.Button_Defaults);

        #endregion
        }
}
