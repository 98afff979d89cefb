/*
 * Non-cancelable event argument for a resource, carrying a Resource and a name string on plain
 * EventArgs.
 */
using System;

namespace Ralsavel.Resources
{
   public sealed class ResourceEventArgs : EventArgs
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
