/*
 * Creates a word of Word subtype T from a type name and optional glyph values.
 */
using System.Diagnostics.Contracts;

namespace Raise.Language.Model
{
    public interface IWordFabric
    {
        T CreateWord<T>(
            string wordTypeName,
            string primaryGlyphValue = null,
            string secondaryGlyphValue = null)
            where T : Word;
    }
}
