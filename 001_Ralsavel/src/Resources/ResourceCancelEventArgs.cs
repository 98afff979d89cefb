/*
 * Cancelable event argument for a resource: it carries a Resource and a separate name string, and
 * inherits Cancel from CancelEventArgs.
 */
using System.ComponentModel;

namespace Ralsavel.Resources
{
   public sealed class ResourceCancelEventArgs : CancelEventArgs
   {
      private Resource resource;
      private string name;

      public Resource Resource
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
