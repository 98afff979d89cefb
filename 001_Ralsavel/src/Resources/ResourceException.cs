/*
 * Sealed, [Serializable] exception that records a ResourceExceptionType code and exposes a
 * Resource-typed Sender. It overrides GetObjectData, through which the runtime writes exception
 * state into a SerializationInfo.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Ralsavel.Resources
{
   [Serializable]
   public sealed class ResourceException : RalsavelSenderException
   {
      private const string exceptionTypeKey = "ExceptionType";
      private ResourceExceptionType exceptionType;

      private void construct(ResourceExceptionType exceptionType)
      {
      }

      public ResourceExceptionType ExceptionType
      {
         get
         {
            return default(ResourceExceptionType);
         }
      }
      public Resource Sender
      {
         get
         {
            return null;
         }
      }

      /// <summary>
      /// The attribute demands the serialization-formatter permission from callers.
      /// </summary>
      [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
      public override void GetObjectData(SerializationInfo info, StreamingContext context)
      {
      }
   }
}
