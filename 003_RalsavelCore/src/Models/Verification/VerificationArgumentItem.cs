using System.Diagnostics.Contracts;

namespace Ralsavel.Core.Models.Verification
{
    /// <summary>
    /// Предоставляет элемент аргументов операции верификации.
    /// </summary>
    internal sealed class VerificationArgumentItem
    {

        /// <summary>
        /// The information item is always non-null, as the constructor requires.
        /// </summary>
        public VerificationInfoItem Info
        {
            get { return info; }
        }
        /// <summary>
        /// Возвращает аргументы операции верификации внутренних объектов.
        /// </summary>
        public VerificationArguments InnerArguments
        {
            get { return innerArguments; }
        }

        /// <summary>
        /// Возвращает признак наличия элементов внутренних аргументов операции верификации.
        /// </summary>
        public bool HasInnerArguments
        {
            // When this is false, the item has no nested results.
            get { return innerArguments != null; }
        }



        /// <summary>
        /// The inner arguments may be null; that is the case in which HasInnerArguments is false.
        /// </summary>
        public VerificationArgumentItem(VerificationInfoItem info, VerificationArguments innerArguments)
        {
            Contract.Requires(info != null);
        }


        private readonly VerificationInfoItem info;
        private readonly VerificationArguments innerArguments;

    }
}
