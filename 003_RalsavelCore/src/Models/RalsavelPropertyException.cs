using System;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Ralsavel.Core.Models
{
    /// <summary>
    /// Исключение, возникающее при ошибке, связанной со свойством класса модели.
    /// </summary>
    [Serializable]
    public class RalsavelPropertyException : RalsavelModelException
    {
        /// <summary>
        /// These keys name the entries in SerializationInfo, so they must not change between
        /// serialization and deserialization.
        /// </summary>
        const string classNameKey = "ClassName";
        const string propertyNameKey = "PropertyName";

        string className;
        string propertyName;


        void construct(string className, string propertyName)
        {
        }


        static void checkStringArgument(string argumentValue, string argumentName)
        {
        }


        static void checkArguments(string className, string propertyName)
        {
        }


        /// <summary>
        /// Возвращает имя класса модели.
        /// </summary>
        public string ClassName { get { return default(string);} }


        /// <summary>
        /// Возвращает имя свойства класса модели.
        /// </summary>
        public string PropertyName { get { return default(string);} }


        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="RalsavelPropertyException" /> сериализованными данными.
        /// </summary>
        /// <param name="info">Данные сериализации.</param>
        /// <param name="context">Контекст потока.</param>
        protected RalsavelPropertyException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The serialization data must be non-null.
            Contract.Requires(info != null);
        }


        /// <summary>
        /// Задает сведения об исключении в объекте <see cref="SerializationInfo" />.
        /// </summary>
        /// <param name="info">Данные сериализации.</param>
        /// <param name="context">Контекст потока.</param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }


        /// <summary>
        /// Возвращает сообщение об ошибке для заданного класса и свойства.
        /// </summary>
        /// <param name="className">Имя класса модели.</param>
        /// <param name="propertyName">Имя свойства.</param>
        /// <returns>Сообщение об ошибке.</returns>
        public static string GetMessage(string className, string propertyName)
        {
            return default(string);
        }
    }
}
