using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Ralsavel.Resources
{
    /// <summary>
    /// Исключение, возникающее при невозможности сохранения или загрузки
    /// объектов средствами <see cref="ResourceSystem"/>.
    /// </summary>
    [Serializable]
    public sealed class ResourceSystemException : RalsavelSenderException
    {
        /// <summary>
        /// The name under which the type is stored; GetObjectData and the deserializing constructor
        /// must use the same key.
        /// </summary>
        const string exceptionTypeKey = "ExceptionType";

        private ResourceSystemExceptionType exceptionType;

        /// <summary>
        /// The enum value is stored as given; this constructor does no range check.
        /// </summary>
        private void construct(ResourceSystemExceptionType exceptionType)
        {
            this.exceptionType = exceptionType;
        }

        /// <summary>
        /// Тип исключения.
        /// </summary>
        public ResourceSystemExceptionType ExceptionType
        {
            get { return exceptionType; }
        }

        /// <summary>
        /// Родительский модуль.
        /// </summary>
        public new ResourceSystem Sender
        {
            // The cast holds because both public constructors accept only a ResourceSystem. After
            // deserialization the base sender is null, so this returns null.
            get { return (ResourceSystem)(base.Sender); }
        }

        /// <summary>
        /// Создает экземпляр класса <see cref="ResourceSystemException"/>.
        /// </summary>
        /// <param name="sender">Родительский модуль.</param>
        /// <param name="exceptionType">Тип исключения.</param>
        /// <param name="message">Сообщение об ошибке, в котором указывается причина возникновения исключения.</param>
        /// <exception cref="ArgumentNullException"><paramref name="sender"/> равен <c>null</c>.</exception>
        public ResourceSystemException(ResourceSystem sender, ResourceSystemExceptionType exceptionType, string message)
            : base(sender, message)
        {
            construct(exceptionType);
        }

        /// <summary>
        /// Создает экземпляр <see cref="ResourceSystemException"/> класса с указанным сообщением об ошибке и ссылки на внутреннее исключение, которое является причиной данного исключения.
        /// </summary>
        /// <param name="sender">Родительский модуль.</param>
        /// <param name="exceptionType">Тип исключения.</param>
        /// <param name="message">Сообщение об ошибке, в котором указывается причина возникновения исключения.</param>
        /// <param name="inner">Исключение, вызвавшее текущее исключение. Если параметр <paramref name="inner"/> задает не пустую ссылку, то текущее исключение создано в блоке <c>catch</c>, обрабатывающем ошибки для этого исключения.</param>
        /// <exception cref="ArgumentNullException"><paramref name="sender"/> равен <c>null</c>.</exception>
        public ResourceSystemException(ResourceSystem sender, ResourceSystemExceptionType exceptionType, string message, Exception inner)
            : base(sender, message, inner)
        {
            construct(exceptionType);
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="ResourceSystemException"/>
        /// с сериализованными данными.
        /// </summary>
        /// <param name="info"><see cref="SerializationInfo"/>, который содержит
        /// сериализованные данные об исключении.</param>
        /// <param name="context"><see cref="StreamingContext"/>,
        /// содержащий контекстные сведения об источнике или назначении.</param>
        private ResourceSystemException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Restores the value written by GetObjectData; it throws if the stored name no longer
            // matches an enum member.
            exceptionType = (ResourceSystemExceptionType)Enum.Parse(
                typeof(ResourceSystemExceptionType), info.GetString(exceptionTypeKey));
        }

        /// <summary>
        /// Устанавливает объект <see cref="SerializationInfo"/>
        /// со сведения об исключении.
        /// </summary>
        /// <param name="info">Данные, которые необходимы для сериализации или десериализации.</param>
        /// <param name="context">Сведения о источнике или назначении.</param>
        /// <exception cref="ArgumentNullException"><paramref name="info"/>(<c>null</c>).</exception>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info,
            StreamingContext context)
        {
            // Base data is written first, then the type is added under its own key.
            base.GetObjectData(info, context);
            // Stored by name, not by number, so reordering the enum members does not change how a
            // stored value is read back.
            info.AddValue(exceptionTypeKey, exceptionType.ToString());
        }
    }
}
