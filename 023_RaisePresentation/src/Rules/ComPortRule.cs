/*
 * Validation rule for byte input, supplying the byte parsing and the value check that the base
 * rule requires.
 */
using System;
using System.Globalization;

namespace Raise.Presentation.Rules
{
    public sealed class ComPortRule : BaseValidationRule<byte>
    {
        protected override bool TryParse(string s, NumberStyles style, IFormatProvider provider, out byte value)
        {
            value = default(byte);
            return default(bool);
        }

        /// <summary>
        /// The byte type already limits values to 0 through 255.
        /// </summary>
        protected override bool IsValid(byte value)
        {
            return default(bool);
        }
    }
}
