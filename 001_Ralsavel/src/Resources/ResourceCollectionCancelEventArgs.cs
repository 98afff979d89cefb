/*
 * Cancelable event argument for a resource collection: it carries a ResourceCollection and a
 * separate name string, and inherits Cancel from CancelEventArgs.
 */
using System.ComponentModel;

namespace Ralsavel.Resources
{
   public sealed class ResourceCollectionCancelEventArgs : CancelEventArgs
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
