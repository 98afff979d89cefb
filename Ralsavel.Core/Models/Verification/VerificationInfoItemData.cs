using System;
using Ralsavel.Shared.Rules;

namespace Ralsavel.Core.Models.Verification
{
    /// <summary>
    /// Представляет информационный элемент проверки.
    /// Данный класс позволяет отделить саму информацию проверки от остальных объектов.
    /// </summary>
    [Serializable]
    public sealed class VerificationInfoItemData : IEquatable<VerificationInfoItemData>
    {
        #region Fields and properties

        private readonly string message;
        private readonly ModelObjectData objectData;
        private readonly string reason;

        /// <summary>
        /// Получает сообщение.
        /// </summary>
        public string Message { get { return message; } }

        /// <summary>
        /// Получает информационные данные объекта, к которому линковать информацию.
        /// </summary>
        public ModelObjectData ObjectData { get { return objectData; } }

        /// <summary>
        /// Получает причину необходимости отображения информации проверки.
        /// </summary>
        public string Reason { get { return reason; } }

        #endregion

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="VerificationInfoItemData"/> с заданными данными.
        /// </summary>
        public VerificationInfoItemData(string message, ModelObjectData objectData = null, string reason = null)
        {
            if (message == null) { throw new ArgumentNullException("message"); }

            this.message = message;
            this.objectData = objectData;
            // Reason is normalized to empty, so Equals and GetHashCode can use it without a null
            // check.
            this.reason = reason ?? string.Empty;
        }

        /// <summary>
        /// Возвращает строковое представление значения текущего экземпляра.
        /// </summary>
        public override string ToString()
        {
            // A whitespace-only reason is left out; otherwise it comes first, followed by one
            // space.
            string reasonToString = !string.IsNullOrWhiteSpace(Reason) ? string.Format("{0} ", Reason) : string.Empty;
            string objectDataToString = ObjectData != null ? string.Format(" [{0}]", ObjectData.ToString()) : string.Empty;

            return reasonToString + Message + objectDataToString;
        }

        /// <summary>
        /// Определяет, эквивалентен ли индивидуально заданный объект в параметра текущему объекту.
        /// </summary>
        public override bool Equals(object obj)
        {
            // A null argument fails this type test, so null returns false without an exception.
            if (!(obj is VerificationInfoItemData)) { return false; }

            return Equals((VerificationInfoItemData)obj);
        }

        /// <summary>
        /// Возвращает хэш-код для этого экземпляра.
        /// </summary>
        public override int GetHashCode()
        {
            // Reason is never null after the constructor, so it is hashed directly.
            int hashCode = Message.GetHashCode() ^ Reason.GetHashCode();
            // A null ObjectData leaves the hash unchanged, consistent with two nulls comparing
            // equal.
            if (ObjectData != null) {
                hashCode ^= ObjectData.GetHashCode();
            }

            return hashCode;
        }

        /// <summary>
        /// Указывает, эквивалентен ли индивидуально заданный объект в параметра текущему объекту, реализующему интерфейс <see cref="IEquatable{T}"/>, где T является этим типом.
        /// </summary>
        /// <param name="other">Объект для сравнения с этим представителем.</param>
        public bool Equals(VerificationInfoItemData other)
        {
            if (other == null) { return false; }

            return
                Message == other.Message
                && Reason == other.Reason
                && ModelObjectData.Equals(ObjectData, other.ObjectData)
                ;
        }

        public static VerificationInfoItemData CreateFromItem(VerificationInfoItem item)
        {
            if (item == null) { throw new ArgumentNullException("item"); }

            return new VerificationInfoItemData(item.Message, item.ObjectData, item.Reason);
        }
    }
}
