/*
 * Load argument for a resource collection: it adds a ResourceCollection to LoadObjectEventArgs.
 */
using System.IO;

namespace Ralsavel.Resources
{
   public sealed class LoadCollectionEventArgs : LoadObjectEventArgs
   {
      private ResourceCollection collection;

      private void construct(ResourceCollection collection)
      {
      }

      /// <summary>
      /// Declared without new, Reader and Id hide the inherited properties, so the static type of
      /// the reference decides which property runs.
      /// </summary>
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
      public ResourceCollection Collection
      {
         get
         {
            return null;
         }
      }
   }
}
