using Ralsavel.ObjectModel;

namespace Ralsavel.Shell.GlobalContext
{
    /// <summary>
    /// Предоставляет глобальный контекст для объекта <see cref="VariableTypeCollection"/>.
    /// </summary>
    internal sealed class VariableTypeGlobalCollection : GlobalThreadSafeContext<VariableTypeCollection,
        VariableTypeGlobalCollection>
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="VariableTypeGlobalCollection"/>.
        /// </summary>
        private VariableTypeGlobalCollection()
            : base("Глобальная коллекция типов переменных оболочки не задана.")
        { }
    }
}
