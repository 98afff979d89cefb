namespace Ralsavel
{
    using System;
    using System.Runtime.Serialization;
    using System.Security.Permissions;

    /// <summary>
    /// Represents a typed ralsavel exception that defines fully all the necessary methods to work with any typed exceptions in the ralsavel library.
    /// </summary>
    [Serializable()]
    public abstract class RalsavelTypedException : RalsavelException
    {
        #region Fields & attributes

        /// <summary>
        /// The same key is written by GetObjectData and read by the serialization constructor, so
        /// the two must stay in step.
        /// </summary>
        private const string exceptionTypeKey = "ExceptionType";

        /// <summary>
        /// Kept in a field rather than in Exception.Data, which is why GetObjectData must add it
        /// explicitly.
        /// </summary>
        private string exceptionType;

        #endregion

        #region Create methods

        /// <summary>
        /// Runs after the base constructor. A null type therefore throws only once the message is
        /// already set.
        /// </summary>
        private void construct(string exceptionType) => ExceptionType = exceptionType;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the string value indicating the type of this exception.
        /// </summary>
        public string ExceptionType
        {
            get => exceptionType;

            protected set
            {
                // Null is refused here, including a null value read back during deserialization.
                // The parameter name reported is the serialization key.
                if (value == null)
                    throw new ArgumentNullException(exceptionTypeKey);

                exceptionType = value;
            }
        }

        #endregion

        #region Create methods

        /// <summary>
        /// Initializes a new instance of the <see cref="RalsavelTypedException"/> class with a specified exception type string value and a specified error message.
        /// </summary>
        /// <param name="exceptionType">
        /// The string value indicating the type of this exception.
        /// </param>
        /// <param name="message">
        /// The message that describes the exception.
        /// </param>
        protected RalsavelTypedException(string exceptionType, string message)
            : base(message) => construct(exceptionType);

        /// <summary>
        /// Initializes a new instance of the <see cref="RalsavelTypedException"/> class with a specified exception type string value, a specified error message
        /// and a specified reference to the inner exceptionType that is the cause of this exception.
        /// </summary>
        /// <param name="exceptionType">
        /// The string value indicating the source type of this exception.
        /// </param>
        /// <param name="message">
        /// The message that describes the exception.
        /// </param>
        /// <param name="innerException">
        /// The exception that is the cause of the current exception, or a null value (Nothing in Visual Basic) if no inner exception is specified.
        /// </param>
        protected RalsavelTypedException(string exceptionType, string message, Exception innerException)
            : base(message, innerException) => construct(exceptionType);

        /// <summary>
        /// Initializes a new instance of the <see cref="RalsavelTypedException"/> class with serialized data.
        /// </summary>
        /// <param name="info">
        /// The object that holds the serialized object data.
        /// </param>
        /// <param name="context">
        /// The contextual information about the source or destination.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        /// The info property is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <exception cref="System.Runtime.Serialization.SerializationException">
        /// The class name is a null reference (Nothing in Visual Basic) or System.Exception.HResult is zero (0).
        /// </exception>
        protected RalsavelTypedException(SerializationInfo info, StreamingContext context)
            : base(info, context) => ExceptionType = (string)(info.GetString(exceptionTypeKey));

        #endregion

        #region ISerializable Members

        /// <summary>
        /// Serializes this instance into the specified <see cref="SerializationInfo"/>.
        /// </summary>
        /// <param name="info">
        /// The object used to serialize this instance.
        /// </param>
        /// <param name="context">
        /// Rhe stream where the exception is being serialized to.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        /// The info property is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <exception cref="System.Security.Permissions.SecurityPermission">
        /// The stack depth does not have the permission "System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter".
        /// </exception>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            // The base data is written first, then the exception type under the same key the
            // serialization constructor reads.
            info.AddValue(exceptionTypeKey, exceptionType);
        }

        #endregion
    }
}
