/*
 * Non-cancelable save argument for a single Resource, built on SaveObjectEventArgs.
 */
using System.IO;

namespace Ralsavel.Resources
{
   public sealed class SaveResourceEventArgs : SaveObjectEventArgs
   {
      private Resource resource;

      private void construct(Resource resource)
      {
      }

      /// <summary>
      /// Both constructors pass true as isResource, the reverse of the collection variants.
      /// </summary>
      public SaveResourceEventArgs(string id, Resource resource) : base(id, true)
      {
      }
      public SaveResourceEventArgs(string id, Resource resource, BinaryWriter writer) : base(id, true, writer)
      {
      }

      /// <summary>
      /// Writer and Id hide the inherited members of the same names because they are declared
      /// without new.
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
