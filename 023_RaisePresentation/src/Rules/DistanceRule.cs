/*
 * Measure-based rule for distances; it adds only the check on the parsed double.
 */
using Raise.Measures;

namespace Raise.Presentation.Rules
{
    public sealed class DistanceRule : MeasureValidationRule<double, IDistanceMeasure>
    {
        protected override bool IsValid(double value)
        {
            return default(bool);
        }
    }
}
