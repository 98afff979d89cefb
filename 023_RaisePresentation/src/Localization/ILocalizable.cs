namespace Raise.Presentation.Localization
{
    /// <summary>
    /// Предоставляет методы для обновления локализации
    /// для тех или иных объектов.
    /// </summary>
    public interface ILocalizable
    {
        /// <summary>
        /// Обновляет локализацию для этого объекта.
        /// </summary>
        void UpdateLocalization();
    }
}
