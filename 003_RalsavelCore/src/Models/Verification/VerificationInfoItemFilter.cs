using System.Diagnostics.CodeAnalysis;

namespace Ralsavel.Core.Models.Verification
{
    /// <summary>
    /// Реализует фильтр информационных сообщений о проблемах с совпадением ссылок.
    /// </summary>
    public sealed class VerificationInfoItemFilter: IVerificationFilterItem
    {

        /// <summary>
        /// Возвращает исключаемое информационное сообщение о проблеме.
        /// </summary>
        public VerificationInfoItem ExcludedItem
        {
            // This filter matches on reference equality, not on value equality.
            get { return excludedItem; }
        }



        /// <summary>
        /// Инициализирует новый экземпляр фильтра информационных сообщений 
        /// с совпадением заданной ссылки.
        /// </summary>
        /// <param name="excludedItem">
        /// Исключаемая ссылка информационных сообщений о проблемах.
        /// </param>
        public VerificationInfoItemFilter(VerificationInfoItem excludedItem)
        {
        }





        #region IVerificationFilterItem Members


        /// <summary>
        /// Возвращает значение <c>true</c>, если указанное информационное сообщение
        /// о проблеме прошло через фильтр проверки.
        /// В противном случае возвращает <c>false</c>.
        /// </summary>
        /// <param name="item">
        /// Фильтруемое информационное сообщение о проблеме в процессе верификации.
        /// </param>
        public bool Filter(VerificationInfoItem item)
        {
            // Only the excluded instance is excluded.
            return default(bool);
        }


        #endregion


        private readonly VerificationInfoItem excludedItem;

    }
}
