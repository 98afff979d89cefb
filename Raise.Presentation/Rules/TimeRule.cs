/*
 * Validates a number as a time in the rule's current unit: it must be a valid Time value and also
 * meet the hardware limits.
 */
using System.Windows.Controls;
using Raise.Hardware.Rules;
using Raise.Measures;

namespace Raise.Presentation.Rules
{
	public sealed class TimeRule
		: MeasureValidationRule<double, ITimeMeasure>
	{
		public TimeRule()
		{
		}

		protected override bool IsValid(double value)
		{
			CheckMeasure();

			return Time.ValueIsValid(value) && RobotHardwareOptionsRules.TimeIsValid(new Time(value, this.Measure));
		}
	}
}
