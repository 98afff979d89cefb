using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Reflection;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Windows.Markup;
using RaiseHardwareTest.Properties;
using Raise.Presentation.ViewModel;
using Raise.Presentation.Localization;
using Raise.Presentation.Controls;

namespace RaiseHardwareTest
{
    /// <summary>
    /// Модальное окно.
    /// </summary>
    public partial class ModelWindow : ModelWindowBase
    {
        #region Constructors

        private ModelWindow(WindowViewModel content)
            : base()
        {
            Contract.Requires(content != null);

            // The content is set up before InitializeComponent, so it is ready by the time the
            // XAML builds the window.
            this.SetupContent(content);

            InitializeComponent();

            // The view model is placed in the presenter named in the XAML and becomes the window's
            // visible content.
            this.content.Content = content;
        }
        #endregion
        #region Methods

        #region Show

        /// <summary>
        /// Отображает модальное окно с заданным содержимым.
        /// </summary>
        /// <param name="content">Ссылка на вьюмодель, являющейся содержимым окна.</param>
        /// <param name="showMode">Режим отображения окна: нормальное, режим эмуляции или режим автоматического выбора режима эмуляции.</param>
        /// <param name="owner">Тег владельца окна.</param>
        /// <param name="width">Ширина окна. Если задается NaN, то действительное значение равно Window.Width.</param>
        /// <param name="height">Высота окна. Если задается NaN, то действительное значение равно Window.Height.</param>
        /// <param name="showInTaskbar">Указывается ли окно в TaskBar.</param>
        /// <param name="startupLocation">Положение окна при запуске.</param>
        /// <param name="prologAction">Действие отображения.</param>
        /// <returns>Объект, описывающий результат отображения окна.</returns>
        public static Result Show(WindowViewModel content, ModelWindowShowMode showMode = ModelWindowShowMode.Normal, Window owner = null, double width = 0, double height = 0, bool showInTaskbar = true, WindowStartupLocation startupLocation = WindowStartupLocation.CenterOwner, Action<Window> prologAction = null)
        {
            Contract.Requires(content != null);
            Contract.Requires(Enum.IsDefined(typeof(ModelWindowShowMode), showMode));
            Contract.Requires(Enum.IsDefined(typeof(WindowStartupLocation), startupLocation));
            Contract.Ensures(Contract.Result<Result>() != null);

            // In emulation mode the content is never used to build a ModelWindow; the base Show
            // takes over with a window created by CreateEmulationWindow.
            ModelWindowBase window = IsEmulation(showMode) ? CreateEmulationWindow() : new ModelWindow(content);
            // The order of the arguments differs from this method's own signature, with
            // startupLocation placed before showInTaskbar.
            var result = Show(window, showMode, owner, width, height, startupLocation, showInTaskbar, prologAction);
            
            return result;
        }
        #endregion
        #endregion
    }
}
