using System;

namespace Ralsavel.Core.Models.Verification
{
    /// <summary>
    /// Представляет сопоставитель элемента с элементом, содержащим ссылку.
    /// </summary>
    public sealed class VerificationInfoReferenceFilter : IVerificationFilterItem
    {
        private readonly VerificationInfoItem excludedItem;

        /// <summary>
        /// Получает экземпляр <see cref="VerificationInfoItem"/> для отфильтровывания.
        /// </summary>
        public VerificationInfoItem ExcludedItem { get { return excludedItem; } }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="VerificationInfoReferenceFilter"/>.
        /// </summary>
        /// <param name="excludedItem">Исключаемый экземпляр <see cref="VerificationInfoItem"/>.</param>
        /// <exception cref="ArgumentNullException"><paramref name="excludedItem"/> имеет значение <c>null</c>.</exception>
        public VerificationInfoReferenceFilter(VerificationInfoItem excludedItem)
        {
            // A null excluded item is rejected up front so Filter never compares against null.
            if (excludedItem == null) { throw new ArgumentNullException("excludedItem"); }

            this.excludedItem = excludedItem;
        }

        /// <summary>
        /// Определяет, удовлетворяет ли заданный элемент условиям сопоставления элементу, содержащему ссылку.
        /// </summary>
        public bool Filter(VerificationInfoItem item)
        {
            // Only the same instance is filtered out; an equal but different item passes.
            return !object.ReferenceEquals(item, excludedItem);
        }
    }
}
