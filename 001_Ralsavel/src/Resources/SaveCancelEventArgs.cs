/*
 * Cancelable save argument holding a BinaryWriter. It has two constructors, one without a writer
 * and one with a writer.
 */
using System.ComponentModel;
using System.IO;

namespace Ralsavel.Resources
{
   public class SaveCancelEventArgs : CancelEventArgs
   {
      private BinaryWriter writer;

      public SaveCancelEventArgs()
      {
      }
      public SaveCancelEventArgs(BinaryWriter writer)
      {
      }

      public BinaryWriter Writer
      {
         get
         {
            return null;
         }
      }
   }
}
