using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace Ralsavel.Core.Models.Verification
{
    /// <summary>
    /// Предоставляет информацию о данных инфомационного сообщения об обнаруженной проблеме
    /// в процессе верификации.
    /// </summary>
    [Serializable]
    public sealed class VerificationInfoItemData: IEquatable<VerificationInfoItemData>
    {

        /// <summary>
        /// Возвращает текстовое сообщение об обнаруженной проблеме.
        /// </summary>
        public string Message
        {
            get { return message; }
        }
        /// <summary>
        /// Возвращает данные объекта, в котором была обнаружена проблема.
        /// </summary>
        public ModelObjectData ObjectData
        {
            get { return objectData; }
        }
        /// <summary>
        /// Возвращает текстовое обоснование о причине
        /// обнаруженной проблемы.
        /// </summary>
        public string Reason
        {
            get { return reason; }
        }



        /// <summary>
        /// Only the message is required.
        /// </summary>
        public VerificationInfoItemData(string message, ModelObjectData objectData = null, string reason = null)
        {
        }

        public override string ToString()
        {
            return default(string);
        }

        /// <summary>
        /// This is value equality, used by the data filter to compare messages.
        /// </summary>
        public override bool Equals(object obj)
        {
            return default(bool);
        }

        public override int GetHashCode()
        {
            return 0;
        }

        [ContractVerification(false)]
        public bool Equals(VerificationInfoItemData other)
        {
            return default(bool);
        }



        /// <summary>
        /// Takes a copy of an item's data so it can be compared apart from the item itself.
        /// </summary>
        [ContractVerification(false)]
        public static VerificationInfoItemData CreateFromItem(VerificationInfoItem item)
        {
            return default(VerificationInfoItemData);
        }


        private readonly string message;
        private readonly ModelObjectData objectData;
        private readonly string reason;
    }
}
