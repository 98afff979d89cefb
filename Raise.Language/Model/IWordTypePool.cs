/*
 * Resolves word types by name, or by the primary and secondary glyph types together with a
 * context; ContainsName tests a name first.
 */
using System.Collections.Generic;
using System.Diagnostics.Contracts;

namespace Raise.Language.Model
{
    public interface IWordTypePool
    {
        WordType GetWordType(string wordTypeName);

        WordType GetWordType(System.Type primaryGlyphType,
            System.Type secondaryGlyphType, WordContext context);

        [Pure]
        bool ContainsName(string wordTypeName);

        IList<string> GetAllowedWordTypeNames();
    }
}
