/*
 * Cancelable save argument for a single Resource, built on SaveObjectCancelEventArgs. It offers
 * the four combinations of with or without a writer and with or without a cancel value.
 */
using System.IO;

namespace Ralsavel.Resources
{
   public sealed class SaveResourceCancelEventArgs : SaveObjectCancelEventArgs
   {
      private Resource resource;

      private void construct(Resource resource)
      {
      }

      /// <summary>
      /// Every constructor passes true as isResource, where the collection variants pass false.
      /// </summary>
      public SaveResourceCancelEventArgs(string id, Resource resource) : base(id, true)
      {
      }
      public SaveResourceCancelEventArgs(string id, Resource resource, bool cancel) : base(id, true, cancel)
      {
      }
      public SaveResourceCancelEventArgs(string id, Resource resource, BinaryWriter writer) : base(id, true, writer)
      {
      }
      public SaveResourceCancelEventArgs(string id, Resource resource, BinaryWriter writer, bool cancel) : base(id, true, writer, cancel)
      {
      }

      /// <summary>
      /// Declared without new, Writer and Id hide the inherited properties, so the static type of a
      /// reference decides which one is read.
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
      public Resource Resource
      {
         get
         {
            return null;
         }
      }
   }
}
