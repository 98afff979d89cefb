using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using Ralsavel.Globalization;

namespace Ralsavel.Core.Models.Verification
{
    /// <summary>
    /// Предоставляет информацию о проблемах в инструкции объекта.
    /// </summary>
    [Serializable]
    public sealed class VerificationStatementInfoItem: VerificationInfoItem
    {

        /// <summary>
        /// Возвращает название информации объекта, в котором была обнаружена проблема.
        /// </summary>
        public string StatementName
        {
            get { return statementName; }
        }

        /// <summary>
        /// Возвращает тип изменений в информации объекта, 
        /// в которой была обнаружена проблема.
        /// </summary>
        public VerificationChangesType StatementChangesType
        {
            get { return statementChangesType; }
        }



        /// <summary>
        /// Builds the message from the statement name and its change type.
        /// </summary>
        [ContractVerification(false)]
        public static string GetMessage(string statementName,
                                        VerificationChangesType statementChangesType)
        {
            return default(string);
        }


        private readonly string statementName;
        private readonly VerificationChangesType statementChangesType;
    }
}
