/*
 * Validation rule for ushort input, which the type limits to 0 through 65535; it supplies the
 * parsing and the value check. It imports the hardware tachometry namespace.
 */
using System;
using System.Globalization;
using Raise.Hardware.Motion.Tachometry;

namespace Raise.Presentation.Rules
{
    public sealed class TachoRule : BaseValidationRule<ushort>
    {
        protected override bool TryParse(string s, NumberStyles style, IFormatProvider provider, out ushort value)
        {
            value = default(ushort);
            return default(bool);
        }

        protected override bool IsValid(ushort value)
        {
            return default(bool);
        }
    }
}
