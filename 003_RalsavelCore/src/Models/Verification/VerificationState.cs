using System;
using System.Diagnostics.Contracts;

namespace Ralsavel.Core.Models.Verification
{
    /// <summary>
    /// Предоставляет информацию о состоянии результатов операции верификации
    /// для последующего получения информации об изменениях результатов верификации.
    /// </summary>
    public struct VerificationState: IEquatable<VerificationState>
    {


        /// <summary>
        /// States compare by their two counts.
        /// </summary>
        public static bool operator ==(VerificationState token1, VerificationState token2)
        {
            return default(bool);
        }

        public static bool operator !=(VerificationState token1, VerificationState token2)
        {
            return default(bool);
        }



        /// <summary>
        /// Both counts must be zero or more; for example, (2, 0) means two errors and no warnings.
        /// </summary>
        internal VerificationState(int criticalItemsCount, int nonCriticalItemsCount)
            : this()
        {
            Contract.Requires(criticalItemsCount >= 0,
                              "Verification critical items quantity should be non-negative value.");
            Contract.Requires(nonCriticalItemsCount >= 0,
                              "Verification non-critical items quantity should be non-negative value.");
        }



        /// <summary>
        /// Производит обнаружение изменения результатов верификации
        /// с момента последнего сохранения состояния, переданного
        /// в параметре метода.
        /// Возвращает информацию об обнаруженных изменениях.
        /// </summary>
        /// <param name="previousState">Предыдущее сохраненное состояние.</param>
        [ContractVerification(false)]
        public VerificationChangesType GetChangesType(VerificationState previousState)
        {
            return default(VerificationChangesType);
        }


        #region Overrides


        public bool Equals(VerificationState other)
        {
            return default(bool);
        }

        public override bool Equals(object obj)
        {
            return default(bool);
        }

        public override int GetHashCode()
        {
            return 0;
        }


        #endregion


        /// <summary>
        /// Count of critical items, which are the errors.
        /// </summary>
        private readonly int criticalItemsCount;
        /// <summary>
        /// Count of non-critical items, which are the warnings.
        /// </summary>
        private readonly int nonCriticalItemsCount;
    }
}
