using System;
using System.Diagnostics.Contracts;

namespace Ralsavel.Core.Models.Verification
{
    /// <summary>
    /// Предоставляет элемент результата верификации.
    /// </summary>
    [Serializable]
    public sealed class VerificationResultItem
    {


        /// <summary>
        /// Возвращает информацию о результате верификации.
        /// </summary>
        public VerificationInfoItem Info
        {
            get { return info; }
        }

        /// <summary>
        /// Возвращает результаты верификации внутренних объектов.
        /// </summary>
        public VerificationResults InnerResults
        {
            get { return innerResults; }
        }

        /// <summary>
        /// Возвращает признак наличия результатов верификации внутренних объектов.
        /// </summary>
        public bool HasInnerResults
        {
            // When this is false, the result has no nested results.
            get { return innerResults != null; }
        }



        /// <summary>
        /// Internal, so result items are only created inside this assembly; info must not be null.
        /// </summary>
        internal VerificationResultItem(VerificationInfoItem info,
                                        VerificationResults innerResults)
        {
            Contract.Requires(info != null);
        }


        private readonly VerificationInfoItem info;
        private readonly VerificationResults innerResults;
    }
}
