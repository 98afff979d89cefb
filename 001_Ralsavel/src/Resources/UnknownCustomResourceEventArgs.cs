/*
 * Plain EventArgs subclass whose only payload is an UnknownCustomResource, held in a private field
 * behind a read-only property.
 */
using System;
using Ralsavel.Resources.Custom;

namespace Ralsavel.Resources
{
   public sealed class UnknownCustomResourceEventArgs : EventArgs
   {
      private UnknownCustomResource resource;

      public UnknownCustomResource Resource
      {
         get
         {
            return null;
         }
      }
   }
}
