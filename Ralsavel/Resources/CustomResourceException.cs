using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Ralsavel.Resources {
	/// <summary>
	/// Exception raised by the <see cref="CustomResourceProvider"/> class.
	/// </summary>
	[Serializable]
	public sealed class CustomResourceException : RalsavelSenderException {
		/// <summary>
		/// Key shared by GetObjectData and the serialization constructor; both must use the same
		/// string.
		/// </summary>
		const string exceptionTypeKey="ExceptionType";
		
		private CustomResourceExceptionType exceptionType;
		private void construct(CustomResourceExceptionType exceptionType) {
			this.exceptionType=exceptionType;
		}
		
		/// <summary>
		/// Type of this custom resource exception.
		/// </summary>
		public CustomResourceExceptionType ExceptionType {
			get {
				return exceptionType;
			}
		}
		
		/// <summary>
		/// The <see cref="CustomResourceProvider"/> object that caused the exception.
		/// </summary>
		public CustomResourceProvider Sender {
			get {
				// The cast holds because both public constructors accept only a
				// CustomResourceProvider as sender.
				return (CustomResourceProvider)base.Sender;
			}
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="CustomResourceException"/> class.
		/// </summary>
		/// <param name="sender">
		/// The <see cref="CustomResourceProvider"/> object that caused the exception.
		/// </param>
		/// <param name="exceptionType">A <see cref="CustomResourceExceptionType"/> value.</param>
		/// <param name="message">A <see cref="String"/> exception message.</param>
		public CustomResourceException(CustomResourceProvider sender,
		                               CustomResourceExceptionType exceptionType,
		                               String message):base(sender,message) {
			construct(exceptionType);
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="CustomResourceException"/> class.
		/// </summary>
		/// <param name="sender">
		/// The <see cref="CustomResourceProvider"/> object that caused the exception.
		/// </param>
		/// <param name="exceptionType">A <see cref="CustomResourceExceptionType"/> value.</param>
		/// <param name="message">A <see cref="String"/> exception message.</param>
		/// <param name="inner">An inner <see cref="Exception"/> for the current one.</param>
		public CustomResourceException(CustomResourceProvider sender,
		                               CustomResourceExceptionType exceptionType,
		                               String message,Exception inner):base(sender,message,inner) {
			construct(exceptionType);
		}
		
		/// <summary>
		/// Called only by the formatter; it is private because the class is sealed.
		/// </summary>
		private CustomResourceException(SerializationInfo info,StreamingContext context):base(info,context) {
			// The value is read back by name, so renaming an enum member breaks deserialization of
			// data written before the rename; an unknown name makes Enum.Parse throw.
			exceptionType=(CustomResourceExceptionType)Enum.Parse(typeof(CustomResourceExceptionType),
			                                                      info.GetString(exceptionTypeKey));
		}
		
		/// <summary>
		/// Gets the serialization data of this custom resource exception.
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> object.</param>
		/// <param name="context">A <see cref="StreamingContext"/> object.</param>
		[SecurityPermission(SecurityAction.Demand,SerializationFormatter=true)]
		public override void GetObjectData(SerializationInfo info,StreamingContext context) {
			// Base data goes first so the message, inner exception and sender stay restorable; the
			// serialization constructor reads them back through its base call.
			base.GetObjectData(info,context);
			// Stored as the member name rather than the number, which keeps reordering or
			// renumbering the enum from changing the meaning of stored data.
			info.AddValue(exceptionTypeKey,exceptionType.ToString());
		}
	}
}
