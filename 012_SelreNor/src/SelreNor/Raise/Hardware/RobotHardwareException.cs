using System;
using System.Runtime.Serialization;

namespace SelreNor.Raise.Hardware
{
	/// <summary>Represents an exception caused by incompatibility with the connected hardware.</summary>
	[Serializable]
	public sealed class RobotHardwareException : ApplicationException
	{
		/// <summary>
		/// Key for the failure reason inside Exception.Data. Changing it makes serialized
		/// exceptions unreadable for this property.
		/// </summary>
		const string failureReasonKey = "FailureReason";

		/// <summary>Initializes a new instance of the <see cref="RobotHardwareException"/> class.</summary>
		public RobotHardwareException(RobotHardwareFailureReason failureReason, string message)
			: base(message)
		{
			// Stored in Data so the base Exception serialization carries it, which is why the
			// deserialization constructor needs no body.
			FailureReason = failureReason;
		}

		/// <summary>Initializes a new instance of the <see cref="RobotHardwareException"/> class.</summary>
		public RobotHardwareException(RobotHardwareFailureReason failureReason, string message, Exception innerException)
			: base(message, innerException)
		{
			FailureReason = failureReason;
		}

		#region De/Serialization
		RobotHardwareException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
		#endregion

		#region FailureReason Property
		/// <summary>
		/// Gets the reason for this exception.
		/// </summary>
		public RobotHardwareFailureReason FailureReason
		{
			// Data can be edited by any holder of the exception. If this entry is removed, or
			// replaced by another type, the unboxing cast throws.
			get { return (RobotHardwareFailureReason) Data[failureReasonKey]; }
			private set { Data[failureReasonKey] = value; }
		}
		#endregion
	}
}
