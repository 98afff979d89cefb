namespace Ralsavel
{
    using Ralsavel.ObjectModel;
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents an exceptions that gets to using freezing access providers or serializing data.
    /// </summary>
    [Serializable()]
    public sealed class RalsavelFreezingAccessException : RalsavelTypedException
    {
        #region Fields & attributes

        /// <summary>
        /// The same key is used by GetObjectData and by the serialization constructor, so the two
        /// must match.
        /// </summary>
        private const string accessErrorTypeKey = "AccessErrorType";

        /// <summary>
        /// The exception type of an invalid freezing access.
        /// </summary>
        public const string InvalidFreezingAccessType = "InvalidFreezingAccessType";

        private readonly FreezingAccessType accessErrorType;

        #endregion

        #region Public members

        /// <summary>
        /// Gets the type of the erroring access.
        /// </summary>
        public FreezingAccessType AccessErrorType => accessErrorType;

        /// <summary>
        /// Gets the message that describes the specified blocked access type.
        /// </summary>
        /// <param name="accessErrorType">The type of the access that caused the error.</param>
        /// <exception cref="ArgumentException">
        /// An <see cref="ArgumentException"/> is thrown if no access type is specified.
        /// </exception>
        public static string GetMessage(FreezingAccessType accessErrorType)
        {
            // This is called while the base constructor arguments are being built. An access type
            // that AccessTypeIsNone reports as none therefore throws ArgumentException before any
            // exception object exists.
            if (FreezingAccessProvider.AccessTypeIsNone(accessErrorType))
                throw new ArgumentException("Способ доступа, который привел к ошибке, не был указан.", nameof(accessErrorType));

            // The message names the access type by its enum ToString text.
            return string.Format("Способ доступа \"{0}\" был заблокирован для объекта.", accessErrorType.ToString());
        }

        #endregion

        #region Create methods

        /// <summary>
        /// ExceptionType is always InvalidFreezingAccessType for instances built through this
        /// constructor. GetMessage validates the access type first.
        /// </summary>
        public RalsavelFreezingAccessException(FreezingAccessType accessType)
            : base(InvalidFreezingAccessType, GetMessage(accessType)) => accessErrorType = accessType;

        /// <summary>
        /// The base restores ExceptionType, and this constructor restores only the access type
        /// under its own key.
        /// </summary>
        private RalsavelFreezingAccessException(SerializationInfo info, StreamingContext context)
            : base(info, context) => accessErrorType = (FreezingAccessType)(info.GetValue(accessErrorTypeKey, typeof(FreezingAccessType)));

        #endregion

        #region ISerializable Members

        /// <summary>
        /// Serializes this instance into the specified <see cref="SerializationInfo"/>.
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
        /// <exception cref="System.Security.Permissions.SecurityPermission">
        /// The stack depth does not have the permission "System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter".
        /// </exception>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            // The base data is written first, then the access type under the key the serialization
            // constructor reads.
            info.AddValue(accessErrorTypeKey, accessErrorType);
        }

        #endregion
    }
}
