/*
 * Cancelable load argument that adds an object id, an is-resource flag and an
 * in-current-collection flag to LoadCancelEventArgs. Its four constructors cover the combinations
 * of with or without a reader and with or without an explicit cancel value.
 */
using System.IO;

namespace Ralsavel.Resources
{
   public sealed class LoadObjectCancelEventArgs : LoadCancelEventArgs
   {
      private string id;
      private bool isResource;
      private bool objectInCurrentCollection;

      private void construct(string id, bool isResource)
      {
      }

      public bool ObjectInCurrentCollection
      {
         get
         {
            return default(bool);
         }
      }
      public string Id
      {
         get
         {
            return null;
         }
      }
      public bool IsResource
      {
         get
         {
            return default(bool);
         }
      }

      /// <summary>
      /// Calls the base's parameterless constructor, so this form takes no reader from the caller.
      /// </summary>
      public LoadObjectCancelEventArgs(string id, bool isResource) : base()
      {
      }
      /// <summary>
      /// No base constructor is named, so the implicit parameterless base() runs.
      /// </summary>
      public LoadObjectCancelEventArgs(string id, bool isResource, bool cancel)
      {
      }
      /// <summary>
      /// Only the reader goes to the base constructor; id and isResource are parameters of this
      /// class alone.
      /// </summary>
      public LoadObjectCancelEventArgs(string id, bool isResource, BinaryReader reader) : base(reader)
      {
      }
      public LoadObjectCancelEventArgs(string id, bool isResource, BinaryReader reader, bool cancel)
      {
      }
   }
}
