using System;
using System.Diagnostics.Contracts;
using Ralsavel.Core.SourceCode;

namespace Ralsavel.Core.Models.Verification
{
    /// <summary>
    /// Предоставляет информацию о результатах проверки исходного кода.
    /// </summary>
    [Serializable]
    public sealed class VerificationCodeCheckerInfoItem: VerificationInfoItem
    {

        /// <summary>
        /// Возвращает предварительную версию исходного кода 
        /// с его возможным усечением.
        /// </summary>
        public string PreviewString
        {
            // The preview may be a shortened copy of the code.
            get { return previewString; }
        }
        /// <summary>
        /// Возвращает исходный код, подлежащий проверке.
        /// </summary>
        public string InitialString
        {
            get { return initialString; }
        }
        /// <summary>
        /// Возвращает целевой исходный код.
        /// </summary>
        public string SourceString
        {
            get { return sourceString; }
        }
        /// <summary>
        /// Возвращает результаты проверки исходного кода.
        /// </summary>
        public CodeCheckerResults Results
        {
            get { return results; }
        }



        /// <summary>
        /// Инициализирует новый экземпляр по результатам проверки исходного кода.
        /// </summary>
        /// <param name="results">Результаты проверки исходного кода.</param>
        /// <param name="objectData">Данные объекта, в котором была обнаружена проблема.</param>
        /// <param name="reason">Обоснование причины проблемы.</param>
        public VerificationCodeCheckerInfoItem(CodeCheckerResults results, ModelObjectData objectData = null, string reason = null)
            : base(GetMessage(results), objectData, reason)
        {
            this.results = results;
            this.previewString = results.PreviewString;
            this.initialString = results.InitialString;
            this.sourceString = results.SourceString;
        }



        /// <summary>
        /// Builds the message text from the checker results.
        /// </summary>
        [ContractVerification(false)]
        public static string GetMessage(CodeCheckerResults results)
        {
            Contract.Requires<ArgumentNullException>(results != null);

            return results.Message;
        }



        private readonly string previewString;
        private readonly string initialString;
        private readonly string sourceString;
        /// <summary>
        /// The checker results are not serialized, so after deserialization only the strings
        /// remain.
        /// </summary>
        [NonSerialized]
        private readonly CodeCheckerResults results;
    }
}
