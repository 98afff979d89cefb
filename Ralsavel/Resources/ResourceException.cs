/*
 * An exception raised for a Resource, carrying a ResourceExceptionType alongside the message and
 * optional inner exception handled by RalsavelSenderException. The type survives serialization as
 * a string stored under the ExceptionType key; GetObjectData writes it and the private
 * serialization constructor parses it back.
 */
using System;
using System.Security.Permissions;
using System.Runtime.Serialization;

namespace Ralsavel.Resources
{
	[Serializable]
	public sealed class ResourceException : RalsavelSenderException
	{
		#region Закрытые константы

		private const string exceptionTypeKey = "ExceptionType";

		#endregion Закрытые константы

        #region Закрытые поля

        private ResourceExceptionType exceptionType;

        #endregion Закрытые поля

        #region Закрытые методы

        private void construct(ResourceExceptionType exceptionType)
        {
            this.exceptionType = exceptionType;
        }

        #endregion Закрытые методы

        #region Свойства

        public ResourceExceptionType ExceptionType
        {
            get { return exceptionType; }
        }

        public new Resource Sender
        {
            // The cast holds for instances built by the public constructors, which accept only a
            // Resource sender.
            get { return (Resource)base.Sender; }
        }

        #endregion Свойства

        #region Конструирование

        public ResourceException
            (Resource sender, ResourceExceptionType exceptionType,
                string message, Exception inner)
			: base(sender, message, inner)
		{
			construct(exceptionType);
		}

        public ResourceException
            (Resource sender, ResourceExceptionType exceptionType, string message)
            : base(sender, message)
        {
            construct(exceptionType);
        }

        #region Конструирование для сериализации

        private ResourceException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Enum.Parse also accepts a number, so a type value with no named member, which
			// ToString writes as its number, still round-trips; any other unknown text throws
			// ArgumentException.
			exceptionType = (ResourceExceptionType)Enum.Parse(
				typeof(ResourceExceptionType), info.GetString(exceptionTypeKey));
		}

		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue(exceptionTypeKey, exceptionType.ToString());
        }

		#endregion Конструирование для сериализации

        #endregion Конструирование
    }
}
