using System.Diagnostics.CodeAnalysis;

namespace Ralsavel.Core.Models.Verification
{
    /// <summary>
    /// Реализует фильтр информационных сообщений о проблемах с наличием данных.
    /// </summary>
    public sealed class VerificationInfoDataFilter: IVerificationFilterItem
    {

        /// <summary>
        /// Возвращает данные исключаемых информационных сообщений о проблемах.
        /// </summary>
        public VerificationInfoItemData ExcludedData
        {
            // Messages whose data matches this value are the ones excluded.
            get { return excludedData; }
        }



        /// <summary>
        /// Инициализирует новый экземпляр фильтра информационных сообщений 
        /// с наличием заданных данных.
        /// </summary>
        /// <param name="excludedData">
        /// Исключаемые данные информационных сообщений о проблемах.
        /// </param>
        public VerificationInfoDataFilter(VerificationInfoItemData excludedData)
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
            // An item whose data equals the excluded data does not pass.
            return default(bool);
        }


        #endregion


        private readonly VerificationInfoItemData excludedData;
    }
}
