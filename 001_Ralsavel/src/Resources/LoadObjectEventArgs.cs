/*
 * Non-cancelable load argument that layers an id, an is-resource flag and an in-current-collection
 * flag on LoadEventArgs. LoadObjectCancelEventArgs declares the same three fields on the
 * cancelable side.
 */
using System.IO;

namespace Ralsavel.Resources
{
   public class LoadObjectEventArgs : LoadEventArgs
   {
      private string id;
      private bool isResource;
      private bool objectInCurrentCollection;

      private void construct(string id, bool isResource)
      {
      }

      public string Id
      {
         get
         {
            return null;
         }
      }
      public bool ObjectInCurrentCollection
      {
         get
         {
            return default(bool);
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
      /// The two constructors differ only in whether a BinaryReader is forwarded to LoadEventArgs.
      /// </summary>
      public LoadObjectEventArgs(string id, bool isResource) : base()
      {
      }
      public LoadObjectEventArgs(string id, bool isResource, BinaryReader reader) : base(reader)
      {
      }
   }
}
