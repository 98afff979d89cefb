using System;
using System.Diagnostics.CodeAnalysis;

namespace Ralsavel.Core.Models.Verification
{
    /// <summary>
    /// Предоставляет информацию о результате операции верификации.
    /// </summary>
    [Serializable]
    public abstract class VerificationInfoItem: IEquatable<VerificationInfoItemData>, IEquatable<VerificationInfoItem>
    {

        /// <summary>
        /// Возвращает текстовое сообщение об обнаруженной проблеме.
        /// </summary>
        public string Message
        {
            get { return default(string); }
        }
        /// <summary>
        /// Возвращает данные объекта, в котором была обнаружена проблема.
        /// </summary>
        public ModelObjectData ObjectData
        {
            get { return default(ModelObjectData); }
        }
        /// <summary>
        /// Возвращает текстовое обоснование о причине
        /// обнаруженной проблемы.
        /// </summary>
        public string Reason
        {
            get { return default(string); }
        }



        /// <summary>
        /// Only the message is required; the object data and the reason are optional.
        /// </summary>
        protected VerificationInfoItem(string message, ModelObjectData objectData = null, string reason = null)
        {
        }

        public override string ToString()
        {
            return default(string);
        }

        /// <summary>
        /// Equality is defined against both other info items and VerificationInfoItemData, so an
        /// item can be matched against stored data.
        /// </summary>
        public override bool Equals(object obj)
        {
            return default(bool);
        }

        public override int GetHashCode()
        {
            return 0;
        }

        public bool Equals(VerificationInfoItemData other)
        {
            return default(bool);
        }

        public bool Equals(VerificationInfoItem other)
        {
            return default(bool);
        }

        /// <summary>
        /// The message, object data and reason are kept together in this one data object.
        /// </summary>
        private readonly VerificationInfoItemData data;
    }
}
