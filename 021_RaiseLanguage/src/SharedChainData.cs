/*
 * Chain name constants. The allowed names are one per character of Mvp.AlphabetUpperCase, in that
 * order, followed by "None". "A" is the default name.
 */
using System.Collections.ObjectModel;
using System.Linq;

namespace Raise.Language
{
    internal static class SharedChainData
    {
        internal const string NoneChainName = "None";
        internal const string DefaultChainName = "A";
        internal static readonly ReadOnlyCollection<string> AllowedChainNames =
            new ReadOnlyCollection<string>(Mvp.AlphabetUpperCase.Select(c => c.ToString())
                                                                 .Concat(new[] { NoneChainName })
                                           .ToList());
    }
}
