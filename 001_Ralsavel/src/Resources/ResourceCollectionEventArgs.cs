/*
 * Non-cancelable counterpart of ResourceCollectionCancelEventArgs, carrying the same collection
 * and name pair on plain EventArgs.
 */
using System;

namespace Ralsavel.Resources
{
   public sealed class ResourceCollectionEventArgs : EventArgs
   {
      private ResourceCollection collection;
      private string name;

      public ResourceCollection Collection
      {
         get
         {
            return null;
         }
      }
      public string Name
      {
         get
         {
            return null;
         }
      }
   }
}
