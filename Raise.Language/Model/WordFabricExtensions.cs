/*
 * Adds two shortcuts over IWordFabric. One unpacks a WordData into the fabric's three arguments.
 * The other builds a chain word whose primary glyph value is the chain's name. Contracts check the
 * arguments and promise non-null results.
 */
using System;
using System.Diagnostics.Contracts;
using Raise.Language.Rules;

namespace Raise.Language.Model
{
    public static class WordFabricExtensions
    {
        public static T CreateWord<T>(this IWordFabric wordFabric, WordData wordData)
            where T : Word
        {
            // T is checked against Word.TypeIsAllowed first, so a disallowed subtype fails with an
            // ArgumentException naming T.
            Contract.Requires<ArgumentException>(Word.TypeIsAllowed(typeof(T)), "T");
            Contract.Requires<ArgumentNullException>(wordFabric != null, "wordFabric");
            Contract.Requires<ArgumentNullException>(wordData != null, "wordData");
            Contract.Ensures(Contract.Result<T>() != null);

            return wordFabric.CreateWord<T>(
                wordData.WordTypeName,
                wordData.PrimaryGlyphValue,
                wordData.SecondaryGlyphValue
            );
        }

        public static ChainWord CreateChainWord(
            this IWordFabric wordFabric, string chainWordName)
        {
            Contract.Requires<ArgumentNullException>(wordFabric != null, "wordFabric");
            // The name must pass both the word type name rule and the glyph value rule, because it
            // becomes the primary glyph value of a ChainName word.
            Contract.Requires<ArgumentException>(
                WordTypeRules.NameIsValid(chainWordName) &&
                GlyphRules.ValueIsValid(chainWordName), "chainWordName");
            Contract.Ensures(Contract.Result<ChainWord>() != null);

            // The secondary glyph value takes its null default, which matches the single glyph a
            // ChainWord holds.
            return wordFabric.CreateWord<ChainWord>(
                WordTypeNames.ChainName,
                chainWordName
            );
        }
    }
}
