using System;
using System.Windows;
using System.Diagnostics.Contracts;
using Raise.Hardware;
using Raise.Localization;
using Raise.Presentation.ViewModel;

namespace Raise.Presentation.Controls
{
    /// <summary>
    /// Base for model-driven windows that take their content and dialog result from a
    /// WindowViewModel.
    /// </summary>
    public abstract class ModelWindowBase : Window
    {
        #region setupContent

        /// <summary>
        /// Производит настройку данного окна в соответствии с моделью представления.
        /// </summary>
        /// <param name="content">
        /// Модель представления основного содержимого окна. Для диалогового окна - контент,
        /// DialogResult, для главного окна - контент.
        /// </param>
        protected void SetupContent(WindowViewModel content)
        {
            // The content view model must not be null; a null argument fails with
            // ArgumentNullException.
            Contract.Requires<ArgumentNullException>(content != null);
        }

        private WindowViewModel contentViewModel;

        #endregion setupContent

        #region windowCloseHandler

        /// <summary>
        /// Runs when the window closes, so the content view model can be released.
        /// </summary>
        private void windowCloseHandler(object sender, EventArgs e)
        {
        }

        #endregion windowCloseHandler

        #region isEmulation

        /// <summary>
        /// Отвечает на вопрос "основывается ли данный режим на эмуляции робота?".
        /// </summary>
        /// <param name="showMode">
        /// Режим отображения модельного окна для показа (<see cref="ShowMode"/>).
        /// </param>
        /// <returns>
        /// Эмуляция основывается - <c>true</c>, иначе - <c>false</c>.
        /// </returns>
        public static bool IsEmulation(ModelWindowShowMode showMode)
        {
            // Undefined enum values, such as casts from arbitrary integers, are rejected.
            Contract.Requires(Enum.IsDefined(typeof(ModelWindowShowMode), showMode));

            return default(bool);
        }

        #endregion isEmulation

        /// <summary>
        /// Outcome of showing a window: the window itself and whether it succeeded.
        /// </summary>
        public class Result
        {
            public Result(ModelWindowBase window, bool success)
            {
                // A window is required; success carries no precondition.
                Contract.Requires(window != null);
            }

            private readonly ModelWindowBase window;
            public bool Success { get { return default(bool); } }

            private readonly bool success;
        }
    }
}
