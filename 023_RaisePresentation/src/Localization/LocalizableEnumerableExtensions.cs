/*
 * Extension that updates the localization of a sequence of ILocalizable items; a null sequence
 * breaks its precondition and throws ArgumentNullException.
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
            Contract.Requires<ArgumentNullException>(items != null);
        }
    }
}
