/*
 * Persists one window's size and maximized state in application settings, under setting names
 * chosen by the caller. AddSupportForWindow applies the stored values to the window, then tracks
 * its SizeChanged events in private fields. SaveWindowSize writes those fields back and saves the
 * settings. LoadWindowSize reapplies the stored values. RemoveSupportForWindow, LoadWindowSize and
 * SaveWindowSize throw until AddSupportForWindow has been called.
 */
using System;
using System.Configuration;
using System.Windows;

namespace SelreNor.Raise.Presentation
{
    public sealed class WindowSupportProvider
    {
        private readonly string windowHeightSetting;
        private readonly string windowWidthSetting;
        private readonly string windowIsMaximizedSetting;

        private readonly ApplicationSettingsBase usingSettings;
        private Window window;
        private double windowHeight;
        private double windowWidth;
        private bool windowIsMaximized;

        /// <summary>
        /// Only the setting names are checked for null. The settings must hold a double under the
        /// two size names and a bool under the maximized name, or the casts in the getters throw
        /// when the values are read.
        /// </summary>
        public WindowSupportProvider(
            ApplicationSettingsBase usingSettings, string windowHeightDoubleSetting, string windowWidthDoubleSetting, string windowIsMaximizedBooleanSetting)
        {
            if( usingSettings == null)
                throw new ArgumentNullException("usingSettings");
            if( windowHeightDoubleSetting == null)
                throw new ArgumentNullException("windowHeightDoubleSetting");
            if( windowWidthDoubleSetting == null)
                throw new ArgumentNullException("windowWidthDoubleSetting");
            if( windowIsMaximizedBooleanSetting == null)
                throw new ArgumentNullException("windowIsMaximizedBooleanSetting");

            this.usingSettings = usingSettings;
            this.windowHeightSetting = windowHeightDoubleSetting;
            this.windowWidthSetting = windowWidthDoubleSetting;
            this.windowIsMaximizedSetting = windowIsMaximizedBooleanSetting;
        }

        private double GetWindowHeightSetting()
        {
            return (double)usingSettings[this.windowHeightSetting];
        }

        private void SetWindowHeightSetting(double value)
        {
            usingSettings[this.windowHeightSetting] = value;
        }

        private double GetWindowWidthSetting()
        {
            return (double)usingSettings[this.windowWidthSetting];
        }

        private void SetWindowWidthSetting(double value)
        {
            usingSettings[this.windowWidthSetting] = value;
        }

        private bool GetWindowIsMaximizedSetting()
        {
            return (bool)usingSettings[this.windowIsMaximizedSetting];
        }

        private void SetWindowIsMaximizedSetting(bool value)
        {
            usingSettings[this.windowIsMaximizedSetting] = value;
        }

        private void checkSupportAdded()
        {
            if( this.window == null)
                throw new InvalidOperationException("Window support was not added yet. Use AddSupportForWindow method first.");
        }

        private static WindowState getWindowState(bool windowIsMaximized)
        {
            return windowIsMaximized ? WindowState.Maximized : WindowState.Normal;
        }

        /// <summary>
        /// Size is recorded only while the window is in the normal state, so maximizing does not
        /// overwrite the restore size. For example, a window at 800 by 600 that is then maximized
        /// keeps 800 and 600 in the fields with windowIsMaximized true. Saving then restores it
        /// maximized over an 800 by 600 normal size. Any state other than Maximized records false.
        /// </summary>
        private void window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if( this.window.WindowState == WindowState.Normal)
            {
                this.windowHeight = e.NewSize.Height;
                this.windowWidth = e.NewSize.Width;
            }

            this.windowIsMaximized = (this.window.WindowState == WindowState.Maximized);
        }

        /// <summary>
        /// Calling again with the same window does nothing. A different window throws, because only
        /// one window is tracked. The stored values are also copied into the fields, so saving
        /// before any resize writes them back unchanged.
        /// </summary>
        public void AddSupportForWindow(Window window)
        {
            if( window == null)
                throw new ArgumentNullException("window");

            if( this.window != window)
            {
                if( this.window != null)
                    throw new InvalidOperationException("Support for another window has already been added.");

                this.window = window;

                double loadedWindowHeight = this.GetWindowHeightSetting();
                this.window.Height = loadedWindowHeight;
                this.windowHeight = loadedWindowHeight;

                double loadedWindowWidth = this.GetWindowWidthSetting();
                this.window.Width = loadedWindowWidth;
                this.windowWidth = loadedWindowWidth;

                bool loadedWindowIsMaximized = this.GetWindowIsMaximizedSetting();
                this.window.WindowState = getWindowState(loadedWindowIsMaximized);
                this.windowIsMaximized = loadedWindowIsMaximized;

                window.SizeChanged += new SizeChangedEventHandler(window_SizeChanged);
            }
        }

        /// <summary>
        /// Only detaches the handler. The window reference stays, so later load and save calls
        /// still act on that window, and another window still cannot be added.
        /// </summary>
        public void RemoveSupportForWindow()
        {
            checkSupportAdded();

            window.SizeChanged -= new SizeChangedEventHandler(window_SizeChanged);
        }

        public void LoadWindowSize()
        {
            checkSupportAdded();

            this.window.Height = this.GetWindowHeightSetting();
            this.window.Width = this.GetWindowWidthSetting();
            this.window.WindowState = getWindowState(this.GetWindowIsMaximizedSetting());
        }

        public void SaveWindowSize()
        {
            checkSupportAdded();

            this.SetWindowHeightSetting(this.windowHeight);
            this.SetWindowWidthSetting(this.windowWidth);
            this.SetWindowIsMaximizedSetting(this.windowIsMaximized);

            // Save persists the whole settings object, so every pending change in it is written,
            // not only these three values.
            this.usingSettings.Save();
        }
    }
}
