/*
 * A word typed by a chain word type and built from one primary glyph and no secondary glyph.
 */
using System.Diagnostics.Contracts;

namespace Raise.Language.Model
{
    public sealed class ChainWord : Word
    {
        /// <summary>
        /// Internal, so only code in this assembly can build one; the null passed to the base is
        /// the absent secondary glyph.
        /// </summary>
        internal ChainWord(ChainWordType wordType, Glyph primaryGlyph)
            : base(wordType, primaryGlyph, null)
        {
        }

        public ChainWordType WordType
        {
            get
            {
                Contract.Ensures(Contract.Result<ChainWordType>() != null);
                var wordType = (ChainWordType)base.WordType;

                return wordType;
            }
        }
    }
}
