/*
 * Keyed collection that rejects null items on both insert and replace, so every stored item is
 * non-null. Add also goes through InsertItem, so it is covered by the same check.
 */
using System;
using System.Collections.ObjectModel;
using JetBrains.Annotations;

namespace Raise.ObjectModel
{
  [PublicAPI]
  [Serializable]
  public abstract class NotNullKeyedCollection<TKey, TValue> : KeyedCollection<TKey, TValue>
  {
    protected NotNullKeyedCollection()
    {
    }

    protected override void InsertItem(int index, TValue item)
    {
      // For a value-type TValue this check never fires.
      if (item == null)
        throw new ArgumentException("Cannot insert null value.", "item");
      base.InsertItem(index, item);
    }

    protected override void SetItem(int index, TValue item)
    {
      if (item == null)
        throw new ArgumentException("Cannot set null value.", "item");
      base.SetItem(index, item);
    }
  }
}
