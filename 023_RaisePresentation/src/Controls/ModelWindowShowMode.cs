namespace Raise.Presentation.Controls
{
    /// <summary>
    /// Определяет режимы отображения модального окна.
    /// </summary>
    public enum ModelWindowShowMode
    {
        /// <summary>
        /// Показывает модальное окно в обычном режиме.
        /// </summary>
        Normal,

        /// <summary>
        /// Показывает модальное окно в диалоговом режиме <see cref="Window.ShowDialog()" />.
        /// </summary>
        Dialog,

        /// <summary>
        /// Имитирует вызов метода <see cref="Window.ShowDialog()" /> и возврат значения <see cref="Nullable{T}" />.
        /// <see cref="Boolean" /> со значением <see langword="true" />.
        /// </summary>
        EmulateOk,

        /// <summary>
        /// Имитирует вызов метода <see cref="Window.ShowDialog()" /> и возврат значения <see cref="Nullable{T}" />.
        /// <see cref="Boolean" /> со значением <see langword="false" />.
        /// </summary>
        EmulateCancel
    }
}
