/*
 * A glyph carrying a whole number limited to 1 through 9. It passes the constant Name and a string
 * form of the number to the Glyph base.
 */
namespace Raise.Language.Model
{
    using Raise.Language.Resources;
    using System;
    using System.Diagnostics.Contracts;

    public sealed partial class NumberGlyph : Glyph
    {
        public const string Name = "Value";
        public const int MinValue = 1;
        public const int MaxValue = 9;
        private readonly int number;

        /// <summary>
        /// Internal, so only code in this assembly can create a NumberGlyph.
        /// </summary>
        internal NumberGlyph(int number) : base(NumberGlyph.Name, getNumberString(number))
        {
            // Out-of-range input such as 0 or 10 throws ArgumentOutOfRangeException; 1 and 9
            // themselves are accepted.
            Contract.Requires<ArgumentOutOfRangeException>(NumberGlyph.MinValue <= number && number <= NumberGlyph.MaxValue);
        }

        [ContractInvariantMethod]
        private void ObjectInvariant()
        {
            // The stored number keeps the same 1 to 9 bounds the constructor enforces on its
            // argument.
            Contract.Invariant(NumberGlyph.MinValue <= this.number);
            Contract.Invariant(this.number <= NumberGlyph.MaxValue);
        }
    }
}
