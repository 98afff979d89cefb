/*
 * Adds an extension that refreshes localization on each item of a sequence in turn, throwing
 * ArgumentNullException for a null sequence.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;

namespace Raise.Presentation.Localization
{
  public static class LocalizableEnumerableExtensions
  {
    public static void UpdateLocalization(this IEnumerable<ILocalizable> items)
    {
      if (items == null)
        throw new ArgumentNullException("items");
      foreach (var item in items)
        item.UpdateLocalization();
    }
  }
}
