/*
 * Declares the conditions on IWordTypePool. A word type can be fetched by a name the pool
 * contains, or from a primary glyph type, an optional secondary glyph type and a WordContext. The
 * list of allowed names must not be null.
 */
namespace Raise.Language.Model
{
    using Raise.Language.Rules;
    using System.Collections.Generic;
    using System.Diagnostics.Contracts;

    [System.Diagnostics.Contracts.ContractClassFor(typeof(IWordTypePool))]
    abstract class IWordTypePoolContract : IWordTypePool
    {
        private IWordTypePoolContract()
            : base()
        {
        }

        public WordType GetWordType(string wordTypeName)
        {
            Contract.Requires(WordTypeRules.NameIsValid(wordTypeName));
            Contract.Requires(this.ContainsName(wordTypeName));
            Contract.Ensures(Contract.Result<WordType>() != null);
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// No postcondition is given, so unlike the name lookup nothing rules out a null result
        /// here; the primary glyph type is mandatory and must be a strict Glyph subclass, while the
        /// secondary one may be null.
        /// </summary>
        public WordType GetWordType(System.Type primaryGlyphType, System.Type secondaryGlyphType, WordContext context)
        {
            Contract.Requires(primaryGlyphType != null && primaryGlyphType.IsSubclassOf(typeof(Glyph)));
            Contract.Requires(secondaryGlyphType == null || secondaryGlyphType.IsSubclassOf(typeof(Glyph)));
            throw new System.NotSupportedException();
        }

        public IList<string> GetAllowedWordTypeNames()
        {
            Contract.Ensures(Contract.Result<IList<string>>() != null);
            throw new System.NotSupportedException();
        }

        public abstract bool ContainsName(string wordTypeName);

    }
}
