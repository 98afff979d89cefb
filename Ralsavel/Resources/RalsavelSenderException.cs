using System;
using System.Runtime.Serialization;

namespace Ralsavel.Resources
{
    /// <summary>
    /// Базовый класс для исключений, связанных с посылающим исключение объектом.
    /// </summary>
    [Serializable]
    public abstract class RalsavelSenderException : RalsavelException
    {
        /// <summary>
        /// The sender is not serialized, so after deserialization Sender is null even though the
        /// setter never allows null.
        /// </summary>
        [NonSerialized]
        private object sender;

        /// <summary>
        /// Goes through the property setter so that constructors share its null check.
        /// </summary>
        private void construct(object sender)
        {
            Sender = sender;
        }

        /// <summary>
        /// Объект, породивший исключение.
        /// </summary>
        /// <exception cref="ArgumentNullException">Значением свойства является <c>null</c>.</exception>
        public object Sender
        {
            get { return sender; }
            protected set
            {
                // ReferenceEquals avoids any overloaded == on the sender's type.
                if (ReferenceEquals(value, null))
                {
                    throw new ArgumentNullException("Sender");
                }

                // Both constructors end here, so a newly created exception always has a non-null
                // sender.
                sender = value;
            }
        }

        /// <summary>
        /// Создает экземпляр класса <see cref="RalsavelSenderException"/>.
        /// </summary>
        /// <param name="sender">Объект, породивший исключение.</param>
        /// <param name="message">Сообщение об ошибке, в котором указывается причина возникновения исключения. Если параметр <paramref name="message"/> равен <c>null</c>, то сообщение об ошибке для данного исключения не задается.</param>
        /// <exception cref="ArgumentNullException"><paramref name="sender"/> равен <c>null</c>.</exception>
        protected RalsavelSenderException(object sender, string message)
            : base(message)
        {
            // The base constructor runs first, so the message is set before the sender is checked.
            construct(sender);
        }

        /// <summary>
        /// Создает экземпляр <see cref="RalsavelSenderException"/> класса с указанным сообщением об ошибке и ссылки на внутреннее исключение, которое является причиной данного исключения.
        /// </summary>
        /// <param name="sender">Объект, породивший исключение.</param>
        /// <param name="message">Сообщение об ошибке, в котором указывается причина возникновения исключения. Если параметр <paramref name="message"/> равен <c>null</c>, то сообщение об ошибке для данного исключения не задается.</param>
        /// <param name="inner">Исключение, вызвавшее текущее исключение. Если параметр <paramref name="inner"/> задает не пустую ссылку, то текущее исключение создано в блоке <c>catch</c>, обрабатывающем ошибки для этого исключения.</param>
        /// <exception cref="ArgumentNullException"><paramref name="sender"/> равен <c>null</c>.</exception>
        protected RalsavelSenderException(object sender, string message,
            Exception inner)
            : base(message, inner)
        {
            // The inner exception is passed on to the base unchanged; only the sender is checked
            // here.
            construct(sender);
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="RalsavelSenderException"/>
        /// с сериализованными данными.
        /// </summary>
        /// <param name="info"><see cref="SerializationInfo"/>, который содержит
        /// сериализованные данные об исключении.</param>
        /// <param name="context"><see cref="StreamingContext"/>,
        /// содержащий контекстные сведения об источнике или назначении.</param>
        protected RalsavelSenderException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
