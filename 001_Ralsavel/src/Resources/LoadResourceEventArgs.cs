/*
 * Load argument for a single Resource, derived from LoadObjectEventArgs. Its Reader and Id
 * declarations hide the inherited properties of the same names, so the reference's static type
 * decides which one is read.
 */
using System.IO;

namespace Ralsavel.Resources
{
   public sealed class LoadResourceEventArgs : LoadObjectEventArgs
   {
      private Resource resource;

      private void construct(Resource resource)
      {
      }

      public BinaryReader Reader
      {
         get
         {
            return null;
         }
      }
      public string Id
      {
         get
         {
            return null;
         }
      }
      public Resource Resource
      {
         get
         {
            return null;
         }
      }
   }
}
