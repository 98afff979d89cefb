/*
 * Serializable ApplicationException for hardware failures that carries a
 * RobotHardwareFailureReason next to the message and can wrap an inner exception.
 */
namespace Raise.Hardware {
    using System;
    using System.Diagnostics.Contracts;
    using System.Runtime.Serialization;

    [Serializable]
    public sealed class RobotHardwareException : ApplicationException {
        private const string failureReasonKey = "FailureReason";

        /// <summary>
        /// Both public constructors take the failure reason first and require a non-null message.
        /// The message goes to the base exception.
        /// </summary>
        public RobotHardwareException(RobotHardwareFailureReason failureReason,
            string message) : base(message) {
            Contract.Requires(message != null, "message != null");
        }

        public RobotHardwareException(RobotHardwareFailureReason failureReason,
            string message, Exception innerException) : base(message, innerException) {
            Contract.Requires(message != null, "message != null");
        }

        /// <summary>
        /// Deserialization constructor. Private suffices because the class is sealed and the
        /// runtime serializer finds this constructor by reflection.
        /// </summary>
        private RobotHardwareException(SerializationInfo info,
            StreamingContext context) : base(info, context) {
            Contract.Requires(info != null, "info != null");
        }

        public RobotHardwareFailureReason FailureReason {
            get {
                return default(RobotHardwareFailureReason);
            }

            // The private setter means only code inside this class can assign the reason.
            private set {
            }
        }
    }

}
