/*
 * Supplies the distance settings for the positive double measure provider. Metres serve as both
 * the default and the invariant measure, and text output picks a readable unit from the value's
 * size.
 */
using SelreNor.Raise.Properties;

namespace SelreNor.Raise.Measures
{
    internal sealed class DistanceProvider : PositiveDoubleMeasureProvider<IDistanceMeasure, DistanceProvider>
    {
        private DistanceProvider()
        {
        }

        protected override IDistanceMeasure DefaultMeasure
        {
            get { return DistanceMeasures.Metre; }
        }

        protected override IDistanceMeasure InvariantMeasure
        {
            get { return DistanceMeasures.Metre; }
        }

        protected override double EpsilonInvariantValue
        {
            get { return 1e-6; }
        }

        protected override string GetString(DoubleMeasureValue<IDistanceMeasure> value, 
            string format, System.IFormatProvider formatProvider)
        {
            double metreValue = Get(value, DistanceMeasures.Metre);

            // The thresholds are in metres. For example, 0.05 m is below 0.1 but not below 0.01,
            // so it is shown in centimetres, while 2 m stays in metres.
            IDistanceMeasure chosenMeasure = 
                metreValue < 0.01 ? DistanceMeasures.Millimetre :
                metreValue < 0.1 ? DistanceMeasures.Centimetre :
                metreValue < 1 ? DistanceMeasures.Decimetre :
                DistanceMeasures.Metre;

            double chosenValue = Get(value, chosenMeasure);
            // Without a format string, the value is written with one decimal place.
            string valueString = GetValueString(chosenValue, format ?? "F1", formatProvider);
            return valueString + " " + chosenMeasure.ShortName;
        }
    }
}
