/*
 * Orders metadata by descending int priority: the arguments are compared in swapped order, so 5
 * sorts before 2.
 */
using System.Diagnostics.Contracts;

namespace Ralsavel.Shell.Metadata
{
    public class MetadataPriorityComparer<T> : MetadataComparer<T>
    {
        protected sealed override int CompareMetadata(object valueX, object valueY)
        {
            return ((int)valueY).CompareTo((int)valueX);
        }
    }
}
