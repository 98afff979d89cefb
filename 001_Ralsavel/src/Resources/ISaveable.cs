/*
 * Declares a contract for writing an object's state to a BinaryWriter.
 */
using System.IO;

namespace Ralsavel.Resources
{
    public interface ISaveable
    {
        void Save(BinaryWriter writer);
    }
}
