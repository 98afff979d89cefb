/*
 * Supplies the time settings for the shared provider: the second is both the default and the
 * invariant measure, zero seconds marks an unknown time, and text is the stored number followed
 * straight away by its measure's short name.
 */
namespace Raise.Measures
{
    using System;

    internal sealed class TimeProvider : PositiveDoubleMeasureProvider<ITimeMeasure, TimeProvider>
    {
        protected override ITimeMeasure DefaultMeasure
        {
            get
            {
                return TimeMeasures.Second;
            }
        }

        protected override ITimeMeasure InvariantMeasure
        {
            get
            {
                return TimeMeasures.Second;
            }
        }

        protected override string GetString(DoubleMeasureValue<ITimeMeasure> value, string format,
            IFormatProvider formatProvider)
        {
            // No space is inserted: 90 seconds becomes "90s".
            return value.InnerValue.ToString(formatProvider)  + value.InnerMeasure.ShortName;
        }

        protected override double EpsilonInvariantValue
        {
            get
            {
                // Zero, so any time that converts to exactly zero seconds is reported as unknown.
                return UnknownValue;
            }
        }
    }
}
