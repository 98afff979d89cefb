/*
 * Declares delegates for acting on a batch of items, initializing, and getting or setting a single
 * value.
 */
using System.Collections.Generic;

namespace Ralsavel.ObjectModel
{
    public delegate void ObjectCollectionAction<in T>(IEnumerable<T> items);

    public delegate void ObjectCollectionInitializeAction();

    public delegate T ObjectCollectionValueGet<out T>();

    public delegate void ObjectCollectionValueSet<in T>(T value);
}
