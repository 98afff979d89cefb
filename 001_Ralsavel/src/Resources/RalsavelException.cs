/*
 * Defines two exception types that carry the object or name that raised them.
 * RalsavelSenderException keeps the sender in a field excluded from serialization, so after a
 * round trip Sender is null, because the serialization constructor does not restore it.
 * EventManagementException stores a sender name under one key of Exception.Data.
 */
using System;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;

namespace Ralsavel.Resources
{
    [Serializable]
    public abstract class RalsavelSenderException : RalsavelException
    {
        [NonSerialized]
        private object sender;
        /// <summary>
        /// Shared by both message constructors, so the sender is set the same way whether or not
        /// there is an inner exception.
        /// </summary>
        private void construct(object sender)
        {
            Sender = sender;
        }
        public object Sender
        {
            get { return sender; }
            protected set { sender = value; }
        }

        protected RalsavelSenderException(object sender, string message)
            : base(message)
        {
            construct(sender);
        }

        protected RalsavelSenderException(object sender, string message, Exception inner)
            : base(message, inner)
        {
            construct(sender);
        }

        protected RalsavelSenderException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Exception that keeps the sender name in Data, so it survives serialization, unlike the
    /// sender in RalsavelSenderException.
    /// </summary>
    [Serializable]
    public sealed class EventManagementException : RalsavelException
    {
        private const string senderKey = "Sender";

        private void construct(string sender)
        {
            Sender = sender;
        }
        public string Sender
        {
            // The "as" cast yields null when the entry is absent or is not a string.
            get { return Data[senderKey] as string; }
            private set { Data[senderKey] = value; }
        }

        public EventManagementException(string sender, string message)
            : base(message)
        {
            construct(sender);
        }

        public EventManagementException(string sender, string message, Exception inner)
            : base(message, inner)
        {
            construct(sender);
        }

        private EventManagementException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
