using System;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;

namespace Raise.Hardware
{
    /// <summary>
    /// Represents an exception that occurs when an error, related to a robot hardware, is encountered.
    /// </summary>
    [Serializable]
    public sealed class RobotHardwareException : ApplicationException
    {
        #region Fields

        /// <summary>
        /// The reason is stored in Data under this key rather than in a field, so it travels with
        /// the base exception's serialization and needs no extra GetObjectData code.
        /// </summary>
        private const string failureReasonKey = "FailureReason";

        #endregion
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RobotHardwareException"/> class.
        /// </summary>
        /// <param name="failureReason">The failure reason.</param>
        /// <param name="message">The message describing the error.</param>
        /// <exception cref="ArgumentNullException"><paramref name="message"/> is <see langword="null"/>.</exception>
        public RobotHardwareException(RobotHardwareFailureReason failureReason, string message)
            : base(message)
        {
            // This contract is checked after the base constructor has already run.
            Contract.Requires(message != null);

            this.FailureReason = failureReason;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="RobotHardwareException"/> class.
        /// </summary>
        /// <param name="failureReason">The failure reason.</param>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The inner exception.</param>
        /// <exception cref="ArgumentNullException"><paramref name="message"/> is <see langword="null"/>.</exception>
        public RobotHardwareException(RobotHardwareFailureReason failureReason, string message, Exception innerException)
            : base(message, innerException)
        {
            Contract.Requires(message != null);

            this.FailureReason = failureReason;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="RobotHardwareException"/> class.
        /// </summary>
        /// <param name="info">
        /// The <see cref="SerializationInfo"/> that holds the serialized object data about
        /// the exception being thrown.
        /// </param>
        /// <param name="context">
        /// The <see cref="StreamingContext"/> that contains contextual information about the source or destination.
        /// </param>
        private RobotHardwareException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The failure reason comes back through the base Data dictionary, so nothing else
            // needs restoring here.
            Contract.Requires(info != null);
        }

        #endregion
        #region Properties

        /// <summary>
        /// Gets the failure reason.
        /// </summary>
        /// <value>The failure reason.</value>
        public RobotHardwareFailureReason FailureReason
        {
            // The cast unboxes whatever is stored under the key. It throws if the entry is missing
            // or if outside code has replaced it with another type.
            get { return (RobotHardwareFailureReason)this.Data[failureReasonKey]; }
            private set { this.Data[failureReasonKey] = value; }
        }

        #endregion

    }
}
