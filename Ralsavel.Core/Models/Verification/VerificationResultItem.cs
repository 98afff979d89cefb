using System;

namespace Ralsavel.Core.Models.Verification
{
    /// <summary>
    /// Представляет элемент результата проверки.
    /// </summary>
    [Serializable]
    public sealed class VerificationResultItem
    {
        private readonly VerificationInfoItem info;
        private readonly VerificationResults innerResults;

        /// <summary>
        /// Получает исходный экземпляр <see cref="Ralsavel.Core.Models.Verification.VerificationInfoItem"/>.
        /// </summary>
        public VerificationInfoItem Info { get { return info; } }

        /// <summary>
        /// Получает результат проверки для членов объекта, который является источником информационного элемента в текущем экземпляре.
        /// Результат <see cref="HasInnerResults"/> влияет на то, какое значение принимает это свойство.
        /// </summary>
        public VerificationResults InnerResults { get { return innerResults; } }

        /// <summary>
        /// Получает значение, определяющее, являелся ли свойство <see cref="InnerResults"/> объектом со значением, не равным <c>null</c>.
        /// Если это свойство возвращает <c>true</c>, тогда значение <see cref="InnerResults"/> не равно <c>null</c>, в противном
        /// случае значение <see cref="InnerResults"/> всегда равно <c>null</c>.
        /// </summary>
        public bool HasInnerResults { get { return innerResults != null; } }

        internal VerificationResultItem(VerificationInfoItem info, VerificationResults innerResults)
        {
            // Either argument may be null; HasInnerResults depends on innerResults alone.
            this.info = info;
            this.innerResults = innerResults;
        }
    }
}
