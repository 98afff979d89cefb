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
        /// Builds the message text from the checker results.
        /// </summary>
        [ContractVerification(false)]
        public static string GetMessage(CodeCheckerResults results)
        {
            return default(string);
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
