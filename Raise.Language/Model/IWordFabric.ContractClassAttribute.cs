/*
 * States what every IWordFabric implementation may assume when creating a word: a valid word type
 * name, glyph values that are each either null or valid, and a requested Word subclass that
 * Word.TypeIsAllowed accepts. In return the created word must not be null.
 */
namespace Raise.Language.Model
{
    using Raise.Language.Rules;
    using System.Diagnostics.Contracts;

    [System.Diagnostics.Contracts.ContractClassFor(typeof(IWordFabric))]
    abstract class IWordFabricContract : IWordFabric
    {
        private IWordFabricContract()
            : base()
        {
        }

        public T CreateWord<T>(string wordTypeName, string primaryGlyphValue = null, string secondaryGlyphValue = null) where T : Word
        {
            Contract.Requires(WordTypeRules.NameIsValid(wordTypeName));
            Contract.Requires(primaryGlyphValue == null || GlyphRules.ValueIsValid(primaryGlyphValue));
            Contract.Requires(secondaryGlyphValue == null || GlyphRules.ValueIsValid(secondaryGlyphValue));
            Contract.Requires(Word.TypeIsAllowed(typeof(T)));
            Contract.Ensures(Contract.Result<T>() != null);
            throw new System.NotSupportedException();
        }
    }
}
