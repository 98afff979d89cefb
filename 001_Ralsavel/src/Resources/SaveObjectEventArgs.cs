/*
 * Non-cancelable save argument that layers an id, an is-resource flag and an in-current-collection
 * flag on SaveEventArgs. SaveObjectCancelEventArgs declares the same fields on the cancelable
 * side.
 */
using System.IO;

namespace Ralsavel.Resources
{
   public class SaveObjectEventArgs : SaveEventArgs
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
      /// The two constructors differ only in whether a BinaryWriter is forwarded to SaveEventArgs.
      /// </summary>
      public SaveObjectEventArgs(string id, bool isResource) : base()
      {
      }
      public SaveObjectEventArgs(string id, bool isResource, BinaryWriter writer) : base(writer)
      {
      }
   }
}
