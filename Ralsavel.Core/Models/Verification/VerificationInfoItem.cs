/*
 * Abstract base for verification messages: the constructor packs message, object data and reason
 * into one VerificationInfoItemData, and the properties, ToString and GetHashCode all forward to
 * it. Equality compares with another item by runtime type plus data, or with a bare data object by
 * data alone.
 */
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
            get { return data.Message; }
        }
        /// <summary>
        /// Возвращает данные объекта, в котором была обнаружена проблема.
        /// </summary>
        public ModelObjectData ObjectData
        {
            get { return data.ObjectData; }
        }
        /// <summary>
        /// Возвращает текстовое обоснование о причине
        /// обнаруженной проблемы.
        /// </summary>
        public string Reason
        {
            get { return data.Reason; }
        }



        protected VerificationInfoItem(string message, ModelObjectData objectData = null, string reason = null)
        {
            data = new VerificationInfoItemData(message, objectData, reason);
        }

        public override string ToString()
        {
            return data.ToString();
        }

        public override bool Equals(object obj)
        {
            // Another item goes to the typed overload; anything else is cast with as, so an
            // unrelated object becomes null and equality is left to the data's Equals.
            if (obj is VerificationInfoItem) { return Equals((VerificationInfoItem)obj); }
            return Equals(obj as VerificationInfoItemData);
        }

        public override int GetHashCode()
        {
            return data.GetHashCode();
        }

        public bool Equals(VerificationInfoItemData other)
        {
            return data.Equals(other);
        }

        public bool Equals(VerificationInfoItem other)
        {
            if (other == null) { return false; }
            // Two items of different subclasses with equal data are unequal to each other,
            // although each equals that same data object.
            return GetType() == other.GetType() && data.Equals(other.data);
        }

        private readonly VerificationInfoItemData data;
    }
}
