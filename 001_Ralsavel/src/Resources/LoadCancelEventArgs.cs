/*
 * Cancelable load argument: it inherits the Cancel flag from CancelEventArgs and adds a
 * BinaryReader.
 */
using System.ComponentModel;
using System.IO;

namespace Ralsavel.Resources
{
   public class LoadCancelEventArgs : CancelEventArgs
   {
      private BinaryReader reader;

      public BinaryReader Reader
      {
         get
         {
            return null;
         }
      }
   }
}
