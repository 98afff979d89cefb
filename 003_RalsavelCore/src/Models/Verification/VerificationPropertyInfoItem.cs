using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace Ralsavel.Core.Models.Verification
{
    /// <summary>
    /// Предоставляет информацию о проблемах в свойстве объекта.
    /// </summary>
    [Serializable]
    public sealed class VerificationPropertyInfoItem: VerificationInfoItem
    {

        /// <summary>
        /// Возвращает имя свойства объекта, в котором была обнаружена проблема.
        /// </summary>
        public string PropertyName
        {
            get { return propertyName; }
        }



        /// <summary>
        /// Builds the message from the property name.
        /// </summary>
        [ContractVerification(false)]
        public static string GetMessage(string propertyName)
        {
            return default(string);
        }


        private readonly string propertyName;
    }
}
