/*
 * Wraps a sequence so callers get only an IEnumerable<T>, never a reference they could cast back
 * to the inner collection. Each enumeration goes straight to the wrapped sequence, so later
 * changes to that sequence show through.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.Contracts;

namespace Raise.Presentation.ViewModel.Specialized
{
  internal sealed class ReadOnlyEnumerable<T> : IEnumerable<T>
  {
    readonly IEnumerable<T> innerEnumerable;

    public ReadOnlyEnumerable(IEnumerable<T> enumerable)
    {
      Contract.Requires(enumerable != null);
      innerEnumerable = enumerable;
    }

    public IEnumerator<T> GetEnumerator()
    {
      IEnumerator<T> result = innerEnumerable.GetEnumerator();
      Contract.Ensures(result != null);
      return result;
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      IEnumerator result = innerEnumerable.GetEnumerator();
      Contract.Ensures(result != null);
      return result;
    }

    [ContractInvariantMethod]
    void ObjectInvariant()
    {
      Contract.Invariant(innerEnumerable != null);
    }
  }
}
