/*
 * Lets one call update localization on every item of a sequence, in enumeration order.
 */
using System;
using System.Collections.Generic;

namespace SelreNor.Raise.Presentation.Localization
{
    public static class LocalizableEnumerableExtensions
    {
        public static void UpdateLocalization(this IEnumerable<ILocalizable> items)
        {
            // A null sequence throws before iteration; null elements fail at the call.
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }

            foreach (var item in items)
            {
                item.UpdateLocalization();
            }
        }
    }
}
