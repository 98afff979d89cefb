/*
 * Non-cancelable save argument on plain EventArgs holding a BinaryWriter. The parameterless
 * constructor is the form used when no writer is passed.
 */
using System;
using System.IO;

namespace Ralsavel.Resources
{
   public class SaveEventArgs : EventArgs
   {
      private BinaryWriter writer;

      public SaveEventArgs()
      {
      }
      public SaveEventArgs(BinaryWriter writer)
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
