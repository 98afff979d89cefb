using System.Diagnostics.Contracts;

namespace Ralsavel.Core.Models
{
    /// <summary>
    /// Класс, содержащий фильтры для объектов модели.
    /// </summary>
    public static class ModelObjectFilters
    {
        /// <summary>
        /// Фильтр, удовлетворяющий всем <see cref="ModelObjectData" />.
        /// </summary>
        public static readonly ModelObjectFilter None;


        /// <summary>
        /// Фильтр, удовлетворяющий только тем <see cref="ModelObjectData" />, класс которых относится к простому типу.
        /// </summary>
        public static readonly ModelObjectFilter NormalTypeOnly;


        /// <summary>
        /// Фильтр, удовлетворяющий только тем <see cref="ModelObjectData" />, класс которых содержит свойства.
        /// </summary>
        public static readonly ModelObjectFilter PropertyProviderTypeOnly;


        /// <summary>
        /// The static constructor runs before the first access to any of the filters.
        /// </summary>
        static ModelObjectFilters()
        {
        }
    }
}
