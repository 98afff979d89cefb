/*
 * Measure-based rule for time values; it adds only the check on the parsed double.
 */
using Raise.Measures;

namespace Raise.Presentation.Rules
{
    public sealed class TimeRule : MeasureValidationRule<double, ITimeMeasure>
    {
        protected override bool IsValid(double value)
        {
            return default(bool);
        }
    }
}
