/*
 * Non-cancelable save argument for a resource collection, built on SaveObjectEventArgs.
 */
using System.IO;

namespace Ralsavel.Resources
{
   public sealed class SaveCollectionEventArgs : SaveObjectEventArgs
   {
      private ResourceCollection collection;

      private void construct(ResourceCollection collection)
      {
      }

      /// <summary>
      /// Both constructors pass false as isResource, the reverse of SaveResourceEventArgs, which
      /// passes true.
      /// </summary>
      public SaveCollectionEventArgs(string id, ResourceCollection collection) : base(id, false)
      {
      }
      public SaveCollectionEventArgs(string id, ResourceCollection collection, BinaryWriter writer) : base(id, false, writer)
      {
      }

      /// <summary>
      /// Declared without new, Writer and Id hide the inherited properties of the same names.
      /// </summary>
      public BinaryWriter Writer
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
