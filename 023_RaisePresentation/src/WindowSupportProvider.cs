using System;
using System.Configuration;
using System.Diagnostics.Contracts;
using System.Windows;

namespace Raise.Presentation
{
    /// <summary>
    /// Предоставляет возможность сохранения размеров окна в конфигурационном файле.
    /// </summary>
    public sealed class WindowSupportProvider
    {
        /// <summary>
        /// Names of the settings entries that hold the height, width and maximized flag; they are
        /// keys in usingSettings, not the values themselves.
        /// </summary>
        private readonly String windowHeightSetting;
        private readonly String windowWidthSetting;
        private readonly String windowIsMaximizedSetting;
        /// <summary>
        /// Settings store holding the three entries named above.
        /// </summary>
        private readonly ApplicationSettingsBase usingSettings;

        /// <summary>
        /// Window that support was added for; this provider tracks one window at a time.
        /// </summary>
        private Window window;
        /// <summary>
        /// Last known size and state of the window, kept separately from the settings entries.
        /// </summary>
        private Double windowHeight;
        private Double windowWidth;
        private Boolean windowIsMaximized;

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="WindowSupportProvider" />.
        /// </summary>
        /// <param name="usingSettings">
        /// Конфигурационные настройки приложения, в которых будут
        /// содержаться параметры, отображающие размеры и состояние окна.
        /// </param>
        /// <param name="windowHeightDoubleSetting">Высота окна <see cref="Double" />.</param>
        /// <param name="windowWidthDoubleSetting">Ширина окна <see cref="Double" />.</param>
        /// <param name="windowIsMaximizedBooleanSetting">
        /// Максимизированно ли окно <see cref="Boolean" />.
        /// </param>
        public WindowSupportProvider(ApplicationSettingsBase usingSettings, String windowHeightDoubleSetting,
            String windowWidthDoubleSetting, String windowIsMaximizedBooleanSetting)
        {
            // All four arguments are required; a null settings store or entry name raises
            // ArgumentNullException before anything else runs.
            Contract.Requires<ArgumentNullException>(usingSettings != null, null, "usingSettings != null");
            Contract.Requires<ArgumentNullException>(windowHeightDoubleSetting != null, null, "windowHeightDoubleSetting != null");
            Contract.Requires<ArgumentNullException>(windowWidthDoubleSetting != null, null, "windowWidthDoubleSetting != null");
            Contract.Requires<ArgumentNullException>(windowIsMaximizedBooleanSetting != null, null, "windowIsMaximizedBooleanSetting != null");
        }

        private Double GetWindowHeightSetting()
        {
            return default(Double);
        }

        private void SetWindowHeightSetting(Double value)
        {
        }

        private Double GetWindowWidthSetting()
        {
            return default(Double);
        }

        private void SetWindowWidthSetting(Double value)
        {
        }

        /// <summary>
        /// The maximized flag is kept apart from height and width, so a maximized window can still
        /// keep a normal size to return to.
        /// </summary>
        private Boolean GetWindowIsMaximizedSetting()
        {
            return default(Boolean);
        }

        private void SetWindowIsMaximizedSetting(Boolean value)
        {
        }

        private void checkSupportAdded()
        {
        }

        /// <summary>
        /// Возвращает состояние окна для указанного индикатора максимизированности.
        /// </summary>
        /// <param name="windowIsMaximized">
        /// Максимизированно ли состояние окна <see cref="Boolean" />.
        /// </param>
        private static WindowState getWindowState(Boolean windowIsMaximized)
        {
            return default(WindowState);
        }

        /// <summary>
        /// Handler for the window's SizeChanged event, raised on each resize.
        /// </summary>
        private void window_SizeChanged(Object sender, SizeChangedEventArgs e)
        {
        }

        /// <summary>
        /// Добавляет поддержку для указанного окна.
        /// </summary>
        /// <param name="window">
        /// Окно <see cref="Window" />, для которого нужно добавить поддержку.
        /// </param>
        public void AddSupportForWindow(Window window)
        {
            // A null window raises ArgumentNullException.
            Contract.Requires<ArgumentNullException>(window != null, null, "window != null");
        }

        /// <summary>
        /// Удаляет поддержку окна.
        /// </summary>
        public void RemoveSupportForWindow()
        {
        }

        /// <summary>
        /// Загружает размеры окна и применяет их
        /// к окну, для которого добавлена поддержка.
        /// </summary>
        public void LoadWindowSize()
        {
        }

        /// <summary>
        /// Сохраняет размеры окна, для которого добавлена поддержка.
        /// </summary>
        public void SaveWindowSize()
        {
        }
    }
}
