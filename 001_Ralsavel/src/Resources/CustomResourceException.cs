/*
 * Sealed, [Serializable] exception that records a CustomResourceExceptionType code and exposes a
 * CustomResourceProvider-typed Sender. It overrides GetObjectData, the ISerializable hook through
 * which the runtime asks an exception to write its state into a SerializationInfo.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security.Permissions;


namespace Ralsavel.Resources
{
   [Serializable]
   public sealed class CustomResourceException : RalsavelSenderException
   {
      private const string exceptionTypeKey = "ExceptionType";
      private CustomResourceExceptionType exceptionType;

      private void construct(CustomResourceExceptionType exceptionType)
      {
      }

      public CustomResourceExceptionType ExceptionType
      {
         get
         {
            return default(CustomResourceExceptionType);
         }
      }
      public CustomResourceProvider Sender
      {
         get
         {
            return null;
         }
      }

      /// <summary>
      /// The attribute demands the serialization-formatter security permission from callers of this
      /// override.
      /// </summary>
      [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
      public override void GetObjectData(SerializationInfo info, StreamingContext context)
      {
      }
   }
}
