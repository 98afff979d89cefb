using System;
using Ralsavel.Globalization;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace Ralsavel.Core.Models.Verification
{
    /// <summary>
    /// Предоставляет информацию о проблеме триггера объекта.
    /// </summary>
    [Serializable]
    public sealed class VerificationTriggerInfoItem: VerificationInfoItem
    {

        /// <summary>
        /// Возвращает тип изменений в триггере объекта, 
        /// в котором была обнаружена проблема.
        /// </summary>
        public VerificationChangesType TriggerChangesType
        {
            get { return triggerChangesType; }
        }



        /// <summary>
        /// Builds the message from the trigger's change type.
        /// </summary>
        [ContractVerification(false)]
        public static string GetMessage(VerificationChangesType triggerChangesType)
        {
            return default(string);
        }



        private readonly VerificationChangesType triggerChangesType;
    }
}
