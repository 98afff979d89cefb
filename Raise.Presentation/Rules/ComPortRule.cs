/*
 * A validation rule that parses the text as a byte, so text outside 0 to 255 cannot parse, and
 * then applies the hardware rules' port check to the number.
 */
using System;
using System.Windows.Controls;
using Raise.Hardware.Rules;

namespace Raise.Presentation.Rules
{
	public sealed class ComPortRule
		: BaseValidationRule<byte>
	{
		public ComPortRule()
		{
		}

		protected override bool TryParse(string s, System.Globalization.NumberStyles style,
			System.IFormatProvider provider, out byte value)
		{
			return Byte.TryParse(s, style, provider, out value);
		}

		protected override bool IsValid(byte value)
		{
			return RobotHardwareOptionsRules.ComPortIsValid(value);
		}
	}
}
