/*
 * Supplies the time settings for the positive double measure provider. Seconds serve as both the
 * default and the invariant measure, and text output picks a readable unit from the value's size.
 */
using SelreNor.Raise.Properties;

namespace SelreNor.Raise.Measures
{
    internal sealed class TimeProvider : PositiveDoubleMeasureProvider<ITimeMeasure, TimeProvider>
    {
        private TimeProvider()
        {
        }

        protected override ITimeMeasure DefaultMeasure
        {
            get { return TimeMeasures.Second; }
        }

        protected override ITimeMeasure InvariantMeasure
        {
            get { return TimeMeasures.Second; }
        }

        protected override string GetString(DoubleMeasureValue<ITimeMeasure> value, 
            string format, System.IFormatProvider formatProvider)
        {
            double secondValue = Get(value, TimeMeasures.Second);

            // The checks run in order. For example, 0.05 s goes to milliseconds, 4000 s to hours
            // and 90 s to minutes, while anything from 0.1 s up to 60 s stays in seconds.
            ITimeMeasure chosenMeasure =
                secondValue < 0.1 ? TimeMeasures.Millisecond :
                secondValue >= 3600 ? TimeMeasures.Hour :
                secondValue >= 60 ? TimeMeasures.Minute :
                TimeMeasures.Second;

            double chosenValue = Get(value, chosenMeasure);
            // Without a format string, the value is written with one decimal place.
            string valueString = GetValueString(chosenValue, format ?? "F1", formatProvider);
            return valueString + " " + chosenMeasure.ShortName;
        }

        protected override double EpsilonInvariantValue
        {
            get { return 1e-6; }
        }
    }
}
