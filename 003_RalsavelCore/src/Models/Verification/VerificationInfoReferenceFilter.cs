using System.Diagnostics.CodeAnalysis;

namespace Ralsavel.Core.Models.Verification
{
    /// <summary>
    /// Реализует фильтр информационных сообщений о проблемах с наличием ссылки.
    /// </summary>
    public sealed class VerificationInfoReferenceFilter: IVerificationFilterItem
    {

        /// <summary>
        /// Возвращает значение исключаемой ссылки на информационное сообщение о проблеме.
        /// </summary>
        public VerificationInfoItem ExcludedItem
        {
            // The item reference that this filter excludes.
            get { return excludedItem; }
        }



        /// <summary>
        /// Инициализирует новый экземпляр фильтра информационных сообщений 
        /// с наличием заданных данных.
        /// </summary>
        /// <param name="excludedItem">
        /// Исключаемые данные информационных сообщений о проблемах.
        /// </param>
        public VerificationInfoReferenceFilter(VerificationInfoItem excludedItem)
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
            // Checks an item against the excluded reference.
            return default(bool);
        }


        #endregion


        private readonly VerificationInfoItem excludedItem;

    }
}
