namespace Ralsavel.Resources
{
    using System;
    using System.Runtime.Serialization;
    using System.Security.Permissions;

    /// <summary>
    /// The exception that is thrown when an event has occurred.
    /// </summary>
    [Serializable()]
    public sealed class EventManagementException : RalsavelException
    {
        #region Fields & attributes

        /// <summary>
        /// Key under which Sender is kept in Exception.Data. It is also the parameter name used
        /// when a null sender is rejected.
        /// </summary>
        private const string senderKey = "Sender";

        #endregion

        #region Create methods

        private void construct(string sender) => Sender = sender;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the value indicating the sender of this exception.
        /// </summary>
        public string Sender
        {
            // Sender lives in Data rather than in a field, so the base serialization carries it.
            // The private serialization constructor therefore has nothing to restore.
            get => (string)Data[senderKey];

            private set
            {
                // A null sender is refused. Because construct runs after the base constructor, the
                // message is already set when this throws.
                if (value == null)
                    throw new ArgumentNullException(senderKey);

                Data[senderKey] = value;
            }
        }

        #endregion

        #region Create methods

        /// <summary>
        /// Initializes a new instance of the <see cref="EventManagementException"/> class with specified sender name and a message.
        /// </summary>
        /// <param name="sender">The name of the sender.</param>
        /// <param name="message">The message describes this exception.</param>
        public EventManagementException(string sender, string message)
            : base(message) => construct(sender);

        /// <summary>
        /// Initializes a new instance of the <see cref="EventManagementException"/> class with specified sender name,
        /// error message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="sender">The name of the sender</param>
        /// <param name="message">The message describes this exception.</param>
        /// <param name="inner">The inner exception of which is the cause of this exception.</param>
        public EventManagementException(string sender, string message, Exception inner)
            : base(message, inner) => construct(sender);

        /// <summary>
        /// Needed by the serializer. Sender comes back through Data without extra work here.
        /// </summary>
        private EventManagementException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }

        #endregion
    }
}
