/*
 * Non-cancelable load argument on plain EventArgs, carrying a BinaryReader in a private field.
 */
using System;
using System.IO;

namespace Ralsavel.Resources
{
   public class LoadEventArgs : EventArgs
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
