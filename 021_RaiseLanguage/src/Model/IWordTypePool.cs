/*
 * Looks up word types by name, or by a word's glyph types together with the context it appears in:
 * If, Then or Chain.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;

namespace Raise.Language.Model
{
    [ContractClass(typeof(IWordTypePoolContract))]
    public interface IWordTypePool
    {
        [Pure]
        bool ContainsName(string wordTypeName);

        WordType GetWordType(string wordTypeName);

        WordType GetWordType(Type primaryGlyphType, Type secondaryGlyphType, WordContext context);

        IList<string> GetAllowedWordTypeNames();
    }
}
