using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using System.Threading;
using Raise.Presentation.Localization.Xaml;

namespace Raise.Presentation.Localization
{
    /// <summary>
    /// Holds the user interface culture of the application and the localized markup values that follow it.
    /// </summary>
    public static class LocalizationManager
    {
        private static readonly object syncObject = new object();
        private static readonly List<LocExtension> localizations = new List<LocExtension>();
        private static CultureInfo uiCulture;

        /// <summary>
        /// Gets or sets the resource manager the <see cref="LocExtension"/> markup values are read from.
        /// </summary>
        public static ResourceManager ResourceManager { get; set; }

        /// <summary>
        /// Gets or sets the user interface culture. Setting it applies the culture to the calling thread
        /// (the user interface thread) and refreshes the localized markup values.
        /// </summary>
        public static CultureInfo UICulture
        {
            get
            {
                lock (syncObject)
                    return uiCulture ?? CultureInfo.CurrentUICulture;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");

                lock (syncObject)
                    uiCulture = value;
                Thread.CurrentThread.CurrentUICulture = value;

                updateLocalizations();
            }
        }

        /// <summary>
        /// Runs the action on the calling thread under the user interface culture, then restores the
        /// thread's own culture.
        /// </summary>
        /// <param name="action">The action to run.</param>
        public static void InvokeInLocalizationContext(Action action)
        {
            if (action == null)
                throw new ArgumentNullException("action");

            var thread = Thread.CurrentThread;
            var savedCulture = thread.CurrentUICulture;
            thread.CurrentUICulture = UICulture;
            try
            {
                action();
            }
            finally
            {
                thread.CurrentUICulture = savedCulture;
            }
        }

        /// <summary>
        /// Registers a markup value to refresh when <see cref="UICulture"/> changes.
        /// </summary>
        internal static void AddLocalization(LocExtension localization)
        {
            lock (syncObject)
                localizations.Add(localization);
        }

        private static void updateLocalizations()
        {
            LocExtension[] alive;
            lock (syncObject)
            {
                // Values whose targets were collected are forgotten.
                localizations.RemoveAll(item => !item.IsAlive);
                alive = localizations.ToArray();
            }

            foreach (var item in alive)
                item.UpdateTargetValue();
        }
    }
}
