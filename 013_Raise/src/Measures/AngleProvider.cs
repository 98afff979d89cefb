/*
 * Supplies the angle settings for the shared double-measure provider: degrees as the default
 * measure, radians as the invariant one, double.Epsilon radians as the unknown marker, and text
 * shown in degrees. It also adds normalization, which returns an unknown value unchanged and
 * otherwise has the value's own measure wrap its number.
 */
namespace Raise.Measures
{
    using Raise.ObjectModel;
    using System;
    using System.Diagnostics.Contracts;

    internal sealed class AngleProvider : PositiveDoubleMeasureProvider<IAngleMeasure, AngleProvider>
    {
        [Pure]
        public DoubleMeasureValue<IAngleMeasure> GetNormalized(DoubleMeasureValue<IAngleMeasure> value)
        {
            Contract.Requires(!value.IsDefault());
            Contract.Ensures(!value.IsDefault());

            // The wrapped number keeps the measure it came with, so a degree value stays in
            // degrees and a radian value stays in radians.
            return this.IsUnknown(value)
                ? value
                : new DoubleMeasureValue<IAngleMeasure>(value.InnerMeasure.GetNormalized(value.InnerValue), value.InnerMeasure);
        }

        protected override IAngleMeasure DefaultMeasure
        {
            get
            {
                return DegreeAngleMeasure.Instance;
            }
        }

        protected override IAngleMeasure InvariantMeasure
        {
            get
            {
                return RadianAngleMeasure.Instance;
            }
        }

        protected override string GetString(DoubleMeasureValue<IAngleMeasure> value, string format, IFormatProvider formatProvider)
        {
            double angle = value.GetInvariantValue();
            var result = (angle * 180 / Math.PI).ToString();
            return result;
        }

        protected override double EpsilonInvariantValue
        {
            get
            {
                // This is the smallest positive double, so an angle of exactly zero radians counts
                // as a known angle.
                return double.Epsilon;
            }
        }
    }
}
