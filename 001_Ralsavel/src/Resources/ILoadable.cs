/*
 * Declares a contract for reading an object's state from a BinaryReader.
 */
using System.IO;
using System.Diagnostics.Contracts;

namespace Ralsavel.Resources
{
    public interface ILoadable
    {
        void Load(BinaryReader reader);
    }
}
