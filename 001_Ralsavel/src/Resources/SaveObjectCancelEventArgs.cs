/*
 * Cancelable save argument that adds an object id, an is-resource flag and an
 * in-current-collection flag to SaveCancelEventArgs. Its four constructors cover the combinations
 * of with or without a writer and with or without a cancel value.
 */
using System.IO;

namespace Ralsavel.Resources
{
   public class SaveObjectCancelEventArgs : SaveCancelEventArgs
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
      /// Explicitly calls the parameterless base constructor, so no writer is handed down.
      /// </summary>
      public SaveObjectCancelEventArgs(string id, bool isResource) : base()
      {
      }
      /// <summary>
      /// No base constructor is named, so SaveCancelEventArgs' parameterless one runs implicitly.
      /// </summary>
      public SaveObjectCancelEventArgs(string id, bool isResource, bool cancel)
      {
      }
      /// <summary>
      /// Only the writer goes to the base; id and isResource are parameters of this class alone.
      /// </summary>
      public SaveObjectCancelEventArgs(string id, bool isResource, BinaryWriter writer) : base(writer)
      {
      }
      public SaveObjectCancelEventArgs(string id, bool isResource, BinaryWriter writer, bool cancel)
      {
      }
   }
}
