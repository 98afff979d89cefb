using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace Ralsavel.Core.Models.Verification
{
    /// <summary>
    /// Предоставляет результаты операции верификации.
    /// </summary>
    [Serializable]
    public sealed class VerificationResults
    {

        /// <summary>
        /// Возвращает список критических ошибок, то есть обнаруженных проблем,
        /// которые относятся к невозможности дальнейшего выполнения операции верификации.
        /// </summary>
        public VerificationResultItemCollection Errors
        {
            // Errors are the critical problems, and IsSuccessful depends on them.
            get
            {
                return default(VerificationResultItemCollection);
            }
        }

        /// <summary>
        /// Возвращает список некритических ошибок, то есть обнаруженных проблем,
        /// которые относятся к нарушению ограничений предметной области.
        /// </summary>
        public VerificationResultItemCollection Warnings
        {
            // Warnings are the problems that break domain rules without being critical.
            get
            {
                return default(VerificationResultItemCollection);
            }
        }

        /// <summary>
        /// Возвращает признак успешности операции верификации.
        /// </summary>
        public bool IsSuccessful
        {
            get { return default(bool); }
        }

        /// <summary>
        /// Возвращает признак отсутствия результатов верификации.
        /// </summary>
        public bool IsEmpty
        {
            get { return default(bool); }
        }



        /// <summary>
        /// Internal, so callers get results from VerificationArguments.GetResults rather than
        /// building them directly.
        /// </summary>
        internal VerificationResults(IEnumerable<VerificationResultItem> errors,
                                     IEnumerable<VerificationResultItem> warnings)
        {
        }



        /// <summary>
        /// Фильтрует результаты верификации с помощью указанного фильтра.
        /// Возвращает простые либо рекурсивные результаты фильтрации.
        /// </summary>
        /// <param name="filter">
        /// Критерии фильтрации результатов верификации, 
        /// если они предусмотрены.
        /// Если <c>null</c>, то задействуется пустой фильтр.
        /// </param>
        /// <param name="filteredTypes">
        /// Типы результатов верификации, которые должны быть отфильтрованы, 
        /// если они предусмотрены.
        /// </param>
        /// <param name="filterInnerResults">
        /// Если тип результата <see cref="VerificationInfoItem" /> относится
        /// к нерекурсивным результатам фильтрации, то параметр определяет,
        /// какие результаты фильтрации следует возвращать - простые либо рекурсивные. 
        /// </param>
        [ContractVerification(false)]
        public VerificationResults Filter(IVerificationFilter filter,
                                          IEnumerable<VerificationItemType> filteredTypes,
                                          bool filterInnerResults = true)
        {
            return default(VerificationResults);
        }



        /// <summary>
        /// Фильтрует результаты верификации с помощью указанного фильтра.
        /// Возвращает простые либо рекурсивные результаты фильтрации.
        /// </summary>
        /// <param name="filter">
        /// Критерии фильтрации результатов верификации, 
        /// если они предусмотрены.
        /// Если <c>null</c>, то задействуется пустой фильтр.
        /// </param>
        /// <param name="filterInnerResults">
        /// Определяет, какие результаты фильтрации следует возвращать - 
        /// простые либо рекурсивные. 
        /// </param>
        public VerificationResults Filter(IVerificationFilter filter,
                                          bool filterInnerResults = true)
        {
            return default(VerificationResults);
        }


        #region Helper Methods


        /// <summary>
        /// By this point the filter and the type list are non-null, which is what the public
        /// overloads must ensure.
        /// </summary>
        [ContractVerification(false)]
        private VerificationResults filter(IVerificationFilter filter,
                                           IEnumerable<VerificationItemType> filteredTypes,
                                           bool filterInnerResults)
        {
            Contract.Requires(filter != null);
            Contract.Requires(filteredTypes != null);
            return default(VerificationResults);
        }


        /// <summary>
        /// When filterInnerResults is set, nested results are filtered as well.
        /// </summary>
        [ContractVerification(true)]
        private static IEnumerable<VerificationResultItem> filterResults(IEnumerable<VerificationResultItem> resultingItems,
                                                                         IVerificationFilter filter,
                                                                         IEnumerable<VerificationItemType> filteredTypes,
                                                                         bool filterInnerResults)
        {
            Contract.Requires(resultingItems != null);
            Contract.Requires(filter != null);
            return default(IEnumerable<VerificationResultItem>);
        }


        #endregion


        private readonly VerificationResultItemCollection errors;
        private readonly VerificationResultItemCollection warnings;
    }
}
