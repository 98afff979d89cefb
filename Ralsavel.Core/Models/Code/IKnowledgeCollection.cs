/*
 * Declares a covariant enumerable of Knowledge items that supports removing and renaming an item.
 */
using System.Collections;
using System.Collections.Generic;

namespace Ralsavel.Core.Models.Code
{
    public interface IKnowledgeCollection<out T> : IEnumerable<T> where T : Knowledge
    {
        bool Remove(Knowledge item);
        void ChangeName(Knowledge item, string newName);
    }
}
