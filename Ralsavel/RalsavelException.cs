namespace Ralsavel
{
    using Ralsavel.Resources;
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents a base ralsavel exception that defines fully all the necessary methods to work with any exceptions in the ralsavel library.
    /// </summary>
    [Serializable()]
    public abstract class RalsavelException : ApplicationException
    {
        #region Create methods

        /// <summary>
        /// Initializes a new instance of the <see cref="RalsavelException"/> class.
        /// </summary>
        protected RalsavelException() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="RalsavelException"/> class with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the exception.</param>
        protected RalsavelException(string message)
            : base(message) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="RalsavelException"/> class with a specified error message
        /// and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The message that describes the exception.</param>
        /// <param name="inner">
        /// The exception that is the cause of the current exception, or a null value (Nothing in Visual Basic) if no inner exception is specified.
        /// </param>
        protected RalsavelException(string message, Exception inner)
            : base(message, inner) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="RalsavelException"/> class with serialized data.
        /// </summary>
        /// <param name="info">
        /// The object that holds the serialized object data.
        /// </param>
        /// <param name="context">
        /// The contextual information about the source or destination.
        /// </param>
        protected RalsavelException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }

        #endregion
    }
}
