/*
 * Cancelable save argument for a resource collection. It adds a ResourceCollection to
 * SaveObjectCancelEventArgs and offers the four combinations of with or without a writer and with
 * or without a cancel value.
 */
using System.IO;

namespace Ralsavel.Resources
{
   public sealed class SaveCollectionCancelEventArgs : SaveObjectCancelEventArgs
   {
      private ResourceCollection collection;

      private void construct(ResourceCollection collection)
      {
      }

      /// <summary>
      /// Every constructor here passes false as isResource to the base, where the
      /// SaveResourceCancelEventArgs constructors pass true.
      /// </summary>
      public SaveCollectionCancelEventArgs(string id, ResourceCollection collection) : base(id, false)
      {
      }
      public SaveCollectionCancelEventArgs(string id, ResourceCollection collection, bool cancel) : base(id, false, cancel)
      {
      }
      public SaveCollectionCancelEventArgs(string id, ResourceCollection collection, BinaryWriter writer) : base(id, false, writer)
      {
      }
      public SaveCollectionCancelEventArgs(string id, ResourceCollection collection, BinaryWriter writer, bool cancel) : base(id, false, writer, cancel)
      {
      }

      /// <summary>
      /// Writer and Id are declared without new, so they hide the inherited properties, and the
      /// reference's static type decides which one runs.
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
