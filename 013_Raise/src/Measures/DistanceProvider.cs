/*
 * Supplies the distance settings for the shared provider: the metre is both the default and the
 * invariant measure, so serialized numbers need no conversion, and zero metres is the unknown
 * marker. Text is the stored number followed straight away by its measure's short name.
 */
namespace Raise.Measures
{
    using System;

    internal sealed class DistanceProvider : PositiveDoubleMeasureProvider<IDistanceMeasure, DistanceProvider>
    {
        protected override IDistanceMeasure DefaultMeasure
        {
            get
            {
                return DistanceMeasures.Metre;
            }
        }

        protected override IDistanceMeasure InvariantMeasure
        {
            get
            {
                return DistanceMeasures.Metre;
            }
        }

        protected override double EpsilonInvariantValue
        {
            get
            {
                // Zero, so any distance that converts to exactly zero metres is reported as
                // unknown.
                return UnknownValue;
            }
        }

        protected override string GetString(DoubleMeasureValue<IDistanceMeasure> value, string format,
            IFormatProvider formatProvider)
        {
            // No space is inserted: 250 centimetres becomes "250cm", with the number formatted by
            // the given provider.
            return value.InnerValue.ToString(formatProvider)  + value.InnerMeasure.ShortName;
        }
    }
}
