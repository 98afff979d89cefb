using System;
using System.Windows;

namespace Raise.Presentation {
    /// <summary>
    /// Supports to save and load the height, the width, and the state of a window.
    /// </summary>
    public sealed class WindowSupportProvider {
        /// <summary>
        /// These hold setting names, not values; every read and write goes through the indexer of
        /// usingSettings with one of them.
        /// </summary>
        private readonly string windowHeightSetting;
        private readonly string windowWidthSetting;
        private readonly string windowIsMaximizedSetting;

        private readonly System.Configuration.ApplicationSettingsBase usingSettings;

        private Window window;
        /// <summary>
        /// Last size seen in the Normal state; SaveWindowSize writes these, so a maximized window
        /// keeps its restore size, not the screen size.
        /// </summary>
        private double windowHeight;
        private double windowWidth;
        private bool windowIsMaximized;

        /// <summary>
        /// Initializes a new instance of the <see cref="WindowSupportProvider"/> class.
        /// </summary>
        /// <param name="usingSettings">The settings object to use when saving
        /// window settings.</param>
        /// <param name="windowHeightDoubleSetting">The setting name to save/load
        /// the window height.</param>
        /// <param name="windowWidthDoubleSetting">The setting name to save/load
        /// the window width.</param>
        /// <param name="windowIsMaximizedBooleanSetting">The setting name to save/load
        /// the flag determining whether the window is maximizes or not.</param>
        public WindowSupportProvider(System.Configuration.ApplicationSettingsBase usingSettings,
            string windowHeightDoubleSetting, string windowWidthDoubleSetting, string windowIsMaximizedBooleanSetting) {
            if (usingSettings == null)
                throw new ArgumentNullException("usingSettings");
            if (windowHeightDoubleSetting == null)
                throw new ArgumentNullException("windowHeightDoubleSetting");
            if (windowWidthDoubleSetting == null)
                throw new ArgumentNullException("windowWidthDoubleSetting");
            if (windowIsMaximizedBooleanSetting == null)
                throw new ArgumentNullException("windowIsMaximizedBooleanSetting");
            System.Diagnostics.Contracts.Contract.EndContractBlock();

            this.usingSettings = usingSettings;

            this.windowHeightSetting = windowHeightDoubleSetting;
            this.windowWidthSetting = windowWidthDoubleSetting;
            this.windowIsMaximizedSetting = windowIsMaximizedBooleanSetting;
        }

        #region properties

        private double GetWindowHeightSetting() {
            // The cast throws if the named setting does not hold a double, so each name must refer
            // to a setting of that type.
            return (double)usingSettings[windowHeightSetting];
        }

        private void SetWindowHeightSetting(double value) {
            usingSettings[windowHeightSetting] = value;
        }

        private double GetWindowWidthSetting() {
            return (double)usingSettings[windowWidthSetting];
        }

        private void SetWindowWidthSetting(double value) {
            usingSettings[windowWidthSetting] = value;
        }

        private bool GetWindowIsMaximizedSetting() {
            // The cast throws if the named setting does not hold a bool.
            return (bool)usingSettings[windowIsMaximizedSetting];
        }

        private void SetWindowIsMaximizedSetting(bool value) {
            usingSettings[windowIsMaximizedSetting] = value;
        }

        #endregion

        /// <summary>
        /// Every public member but AddSupportForWindow goes through this, so they all fail until a
        /// window has been attached.
        /// </summary>
        private void checkSupportAdded() {
            if (window == null)
                throw new InvalidOperationException("Window support was not added yet. Use AddSupportForWindow method first.");
        }

        private static WindowState getWindowState(bool windowIsMaximized) {
            return windowIsMaximized ? WindowState.Maximized : WindowState.Normal;
        }

        private void window_SizeChanged(object sender, SizeChangedEventArgs e) {
            // Size is recorded only in the Normal state; resizes caused by maximizing leave the
            // stored restore size untouched.
            if (window.WindowState == WindowState.Normal) {
                windowHeight = e.NewSize.Height;
                windowWidth = e.NewSize.Width;
            }
            // Updated on every size change, so minimizing also clears the flag because Minimized
            // is not Maximized.
            windowIsMaximized = window.WindowState == WindowState.Maximized;
        }

        /// <summary>
        /// Adds the support for the window.
        /// </summary>
        /// <param name="window">The window to support.</param>
        public void AddSupportForWindow(Window window) {
            if (window == null)
                throw new ArgumentNullException("window");
            System.Diagnostics.Contracts.Contract.EndContractBlock();

            // Adding the same window twice does nothing, so the handler is never subscribed twice.
            if (this.window != window) {
                if (this.window != null)
                    throw new InvalidOperationException("Support for another window has already been added.");

                // The window is stored before the settings are read, so if a cast below throws,
                // this provider stays bound to that window without its handler.
                this.window = window;

                // applying the stored window settings
                var height = GetWindowHeightSetting();
                window.Height = height;
                windowHeight = height;

                var width = GetWindowWidthSetting();
                window.Width = width;
                windowWidth = width;

                var isMaximized = GetWindowIsMaximizedSetting();
                // State is set after height and width, so the stored size becomes the restore size
                // of a maximized window.
                window.WindowState = getWindowState(isMaximized);
                windowIsMaximized = isMaximized;

                window.SizeChanged += window_SizeChanged;
            }
        }

        /// <summary>
        /// Removes the ability to handle the window size by the current provider.
        /// </summary>
        public void RemoveSupportForWindow() {
            checkSupportAdded();

            // The window reference is kept, so later Save calls still pass the check but write the
            // zeroed values below.
            window.SizeChanged -= window_SizeChanged;
            windowHeight = 0;
            windowWidth = 0;
            windowIsMaximized = false;
        }

        /// <summary>
        /// Loads the size of the window from settings.
        /// </summary>
        public void LoadWindowSize() {
            checkSupportAdded();

            // Only the window is changed here; the cached fields are updated only through the
            // SizeChanged handler.
            window.Height = GetWindowHeightSetting();
            window.Width = GetWindowWidthSetting();
            window.WindowState = getWindowState(GetWindowIsMaximizedSetting());
        }

        /// <summary>
        /// Saves the size of the window to settings.
        /// </summary>
        public void SaveWindowSize() {
            checkSupportAdded();

            SetWindowHeightSetting(windowHeight);
            SetWindowWidthSetting(windowWidth);
            SetWindowIsMaximizedSetting(windowIsMaximized);

            // Without Save the values stay in memory and are lost when the application exits.
            usingSettings.Save();
        }
    }
}
