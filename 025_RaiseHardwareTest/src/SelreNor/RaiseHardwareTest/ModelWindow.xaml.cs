using SelreNor.Raise.Presentation.Controls;
using SelreNor.Raise.Presentation.ViewModel;

using System;
using System.Windows;

namespace SelreNor.RaiseHardwareTest
{
    /// <summary>
    /// Предоставляет логику взаимодействия для <see cref="ModelWindow.xaml"/>
    /// </summary>
    public partial class ModelWindow : ModelWindowBase
    {
        private ModelWindow(WindowViewModel content)
            : base()
        {
            // Runs before InitializeComponent, so the named ContentPresenter does not exist yet at
            // this point.
            SetupContent(content);

            InitializeComponent();

            // Here "content" is the ContentPresenter field from the XAML, not the parameter; it is
            // assigned by InitializeComponent, so this line must stay after that call.
            this.content.Content = content;
        }

        /// <summary>
        /// Отображает модальное окно с заданным содержимым, заданным режимом отображения на заданном владельце, заданной шириной, высотой, размещением в Windows-панели задач, стартовым расположением и действием, выполняемым перед показом
        /// </summary>
        /// <param name="content">Содержимое окна</param>
        /// <param name="showMode">Режим отображения окна</param>
        /// <param name="owner">Владелец окна</param>
        /// <param name="width">Ширина окна</param>
        /// <param name="height">Высота окна</param>
        /// <param name="showInTaskbar">Флаг, значение которого указывает, следует ли отображать окно в панели задач</param>
        /// <param name="startupLocation">Стартовое расположение окна</param>
        /// <param name="prologAction">Действие, выполняемое перед показом окна</param>
        /// <returns>Результат работы окна</returns>
        /// <exception cref="ArgumentException">Ширина или высота принимают отрицательное значение</exception>
        public static Result Show(WindowViewModel content, ModelWindowShowMode showMode = ModelWindowShowMode.System, Window owner = null,
            double width = 0, double height = 0, bool showInTaskbar = true, WindowStartupLocation startupLocation = WindowStartupLocation.CenterOwner, Action<Window> prologAction = null)
        {
            // In emulation mode the window comes from CreateEmulationWindow, and the content
            // argument is never placed in it.
            var window = IsEmulation(showMode) ? CreateEmulationWindow() : new ModelWindow(content);

            // The base overload takes startupLocation before showInTaskbar, the reverse of this
            // method's parameter order.
            return Show(window, showMode, owner, width, height, startupLocation, showInTaskbar, prologAction);
        }
    }
}
