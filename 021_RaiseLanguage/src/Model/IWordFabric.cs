/*
 * Creates a word of type T from a word type name and optional glyph values.
 */
using System.Diagnostics.Contracts;

namespace Raise.Language.Model
{
    [ContractClass(typeof(IWordFabricContract))]
    public interface IWordFabric
    {
        T CreateWord<T>(string wordTypeName, string primaryGlyphValue = null, string secondaryGlyphValue = null) where T : Word;
    }
}
