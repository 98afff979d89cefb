/*
 * Cancelable event arguments that may also carry the BinaryReader a load is reading from. Reader
 * stays null when either of the two constructors without a reader is used.
 */
using System.ComponentModel;
using System.IO;

namespace Ralsavel.Resources
{
    public class LoadCancelEventArgs : CancelEventArgs
    {
        #region Properties.

        private BinaryReader reader;

        public BinaryReader Reader { get { return reader; } }

        #endregion
        #region Constructors.

        public LoadCancelEventArgs()
            : base()
        {
        }

        public LoadCancelEventArgs(bool cancel)
            : base(cancel)
        {
        }

        public LoadCancelEventArgs(BinaryReader reader)
            : base()
        {
            this.reader = reader;
        }

        public LoadCancelEventArgs(BinaryReader reader, bool cancel)
            : base(cancel)
        {
            this.reader = reader;
        }

        #endregion
    }
}
