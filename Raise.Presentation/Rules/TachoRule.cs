/*
 * Validation rule that parses text to a ushort with the given number style and format provider,
 * accepting it only if the robot hardware tacho check approves.
 */
using System;
using System.Globalization;
using Raise.Hardware.Rules;

namespace Raise.Presentation.Rules {
    public sealed class TachoRule : BaseValidationRule<ushort> {
        public TachoRule() { }

        protected override bool TryParse(string s, NumberStyles style, IFormatProvider provider, out ushort value) {
            return ushort.TryParse(s, style, provider, out value);
        }

        protected override bool IsValid(ushort value) {
            return RobotHardwareOptionsRules.TachoIsValid(value);
        }
    }
}
