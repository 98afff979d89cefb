using System.Diagnostics.CodeAnalysis;

namespace Ralsavel.Core.Models.Verification
{
    /// <summary>
    /// Реализует фильтр информационных сообщений о проблемах с наличием строки.
    /// </summary>
    public sealed class VerificationInfoStringFilter: IVerificationFilterItem
    {

        /// <summary>
        /// Возвращает значение исключаемой строки информационных сообщений о проблеме.
        /// </summary>
        public string ExcludedString
        {
            // Messages that contain this string are excluded.
            get { return excludedString; }
        }



        /// <summary>
        /// Инициализирует новый экземпляр фильтра информационных сообщений 
        /// с наличием заданных данных.
        /// </summary>
        /// <param name="excludedString">
        /// Исключаемая строка информационных сообщений о проблемах.
        /// </param>
        public VerificationInfoStringFilter(string excludedString)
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
            // Checks an item against the excluded string.
            return default(bool);
        }


        #endregion


        private readonly string excludedString;
    }
}
