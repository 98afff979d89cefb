/*
 * States the Code Contracts conditions for IWordTypePool, which looks up word types either by name
 * or by a primary and secondary glyph Type together with a WordContext. Each lookup key must be
 * non-null and each result must not be null. The glyph type names on the returned WordType must
 * pass KnowledgeRules.NameIsValid.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using Raise.Language.Rules;

namespace Raise.Language.Model
{
    [ContractClassFor(typeof(IWordTypePool))]
    internal abstract class IWordTypePoolContract : IWordTypePool
    {
        #region Explicit Methods

        bool IWordTypePool.ContainsName(string wordTypeName)
        {
            Contract.Requires<ArgumentNullException>(wordTypeName != null);

            return default(bool);
        }

        WordType IWordTypePool.GetWordType(string wordTypeName)
        {
            Contract.Requires<ArgumentNullException>(wordTypeName != null);
            Contract.Ensures(Contract.Result<WordType>() != null);
            // The glyphs of the result must carry type names that satisfy the name rule.
            Contract.Ensures(KnowledgeRules.NameIsValid(Contract.Result<WordType>().PrimaryGlyph.TypeName));
            // A word type without a secondary glyph has no second name to check.
            Contract.Ensures(Contract.Result<WordType>().SecondaryGlyph == null || KnowledgeRules.NameIsValid(Contract.Result<WordType>().SecondaryGlyph.TypeName));

            return default(WordType);
        }

        WordType IWordTypePool.GetWordType(Type primaryGlyphType, Type secondaryGlyphType, WordContext context)
        {
            Contract.Requires<ArgumentNullException>(primaryGlyphType != null);
            Contract.Requires<ArgumentNullException>(secondaryGlyphType != null);
            Contract.Ensures(Contract.Result<WordType>() != null);
            Contract.Ensures(KnowledgeRules.NameIsValid(Contract.Result<WordType>().PrimaryGlyph.TypeName));
            // There is no null guard here, unlike the name lookup: a result found by two glyph
            // types must carry a secondary glyph. The context is an enum, so it needs no null
            // check.
            Contract.Ensures(KnowledgeRules.NameIsValid(Contract.Result<WordType>().SecondaryGlyph.TypeName));

            return default(WordType);
        }

        IList<string> IWordTypePool.GetAllowedWordTypeNames()
        {
            Contract.Ensures(Contract.Result<IList<string>>() != null);
            // Each name must pass the same KnowledgeRules.NameIsValid check that is applied to
            // glyph type names.
            Contract.Ensures(Contract.Result<IList<string>>().All(KnowledgeRules.NameIsValid));

            return default(IList<string>);
        }

        #endregion
    }
}
