using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Ralsavel.Resources.Custom;

namespace Ralsavel.Resources
{
	/// <summary>
	/// Represents special errors that occur during <see cref="ResourceCollection"/> processing.
	/// </summary>
	[Serializable]
	public sealed class ResourceCollectionException: RalsavelSenderException
	{
		/// <summary>
		/// Key under which the error kind is stored during serialization.
		/// </summary>
		private const string exceptionTypeKey = "ExceptionType";

		private ResourceCollectionExceptionType exceptionType;

		private void construct(ResourceCollectionExceptionType exceptionType)
		{
			this.exceptionType = exceptionType;
		}

		#region public ResourceCollectionExceptionType ExceptionType

		/// <summary>
		/// Returns the type of error that occurred during <see cref="ResourceCollection"/> processing.
		/// </summary>
		/// <value>One of the <see cref="ResourceCollectionExceptionType"/> values.</value>
		public ResourceCollectionExceptionType ExceptionType
		{
			get { return exceptionType; }
		}

		#endregion

		/// <summary>
		/// Returns an object that has caused the creation of the current <see cref="ResourceCollectionException"/>.
		/// </summary>
		public new ResourceCollection Sender
		{
			// The cast assumes the sender passed to the base is always a ResourceCollection, which
			// both public constructors ensure.
			get
			{
				return (ResourceCollection)base.Sender;
			}
		}
		public ResourceCollectionException(ResourceCollection sender, ResourceCollectionExceptionType exceptionType, string message)
			:base(sender, message)
		{
			construct(exceptionType);
		}
		public ResourceCollectionException(ResourceCollection sender, ResourceCollectionExceptionType exceptionType, string message, Exception inner)
			:base(sender, message, inner)
		{
			construct(exceptionType);
		}
		/// <summary>
		/// Restores the error kind written by GetObjectData; the name must match an enum member or
		/// Enum.Parse throws.
		/// </summary>
		private ResourceCollectionException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			exceptionType = (ResourceCollectionExceptionType)Enum.Parse(typeof(ResourceCollectionExceptionType), info.GetString(exceptionTypeKey));
		}
		/// <summary>
		/// The error kind is stored by name rather than by number, so reordering the enum members
		/// does not change what is restored.
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue(exceptionTypeKey, exceptionType.ToString());
		}
	}
}
