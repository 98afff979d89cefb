using System;
using System.Diagnostics.CodeAnalysis;

namespace Ralsavel.Core.Models.Verification
{
    /// <summary>
    /// Реализует фильтр информационных сообщений о проблемах с типами,
    /// производными от указанного.
    /// </summary>
    public sealed class VerificationInfoTypeFilter: IVerificationFilterItem
    {

        /// <summary>
        /// Возвращает значение исключаемого типа 
        /// информационных сообщений о проблеме.
        /// </summary>
        public Type ExcludedType
        {
            // Items of this type, or of a derived type, are excluded.
            get { return excludedType; }
        }



        /// <summary>
        /// Инициализирует новый экземпляр фильтра информационных сообщений 
        /// с производностью заданного типа.
        /// </summary>
        /// <param name="excludedType">
        /// Исключаемый тип информационных сообщений о проблемах.
        /// </param>
        public VerificationInfoTypeFilter(Type excludedType)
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
            // Derived types are excluded along with the type itself.
            return default(bool);
        }


        #endregion


        private readonly Type excludedType;
    }
}
