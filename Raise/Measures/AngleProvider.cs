using System;
using System.Diagnostics.Contracts;

namespace Raise.Measures
{
    /// <summary>
    /// Contains members for obtaining recurring metric operations for values
    /// related to angle.
    /// </summary>
    internal sealed class AngleProvider
        : PositiveDoubleMeasureProvider<IAngleMeasure, AngleProvider>
    {
        /// <summary>
        /// Private so that instances come only from the provider base type, as Distance does
        /// through Singleton&lt;DistanceProvider&gt;.Instance.
        /// </summary>
        private AngleProvider()
        {
        }

        /// <summary>
        /// Gets the normalized value of the measure. Always returns a new
        /// <see cref="DoubleMeasureValue{TMeasure}"/>.
        /// </summary>
        /// <param name="value">An angle measure value.</param>
        /// <returns>
        /// A normalized value of the measure.
        /// <para></para>
        /// If the value to normalize is unknown the same value will be
        /// returned.
        /// </returns>
        [Pure]
        public DoubleMeasureValue<IAngleMeasure>
            GetNormalized(DoubleMeasureValue<IAngleMeasure> value)
        {
            // Callers must pass a constructed value; a default struct has no measure to normalize
            // with.
            Contract.Requires(!value.IsDefault());
            Contract.Ensures(!value.IsDefault());

            // Unknown values pass through unchanged, because normalizing them would make them look
            // like real angles.
            if (IsUnknown(value))
            {
                return value;
            }

            // The result keeps the caller's measure. Only the number is wrapped, through that
            // measure's own normalization, so degrees stay degrees.
            return new DoubleMeasureValue<IAngleMeasure>(
                value.InnerMeasure.GetNormalized(value.InnerValue),
                value.InnerMeasure);
        }

        /// <summary>
        /// Gets the default measure that represents the value.
        /// </summary>
        protected override IAngleMeasure DefaultMeasure
        {
            // Degree is the measure used when none is given. Radian below is what values are
            // stored in, so these two differ and conversions happen between them.
            get { return AngleMeasures.Degree; }
        }

        /// <summary>
        /// Returns the invariant measure that is used internally to represent
        /// the value.
        /// </summary>
        protected override IAngleMeasure InvariantMeasure
        {
            // Every angle is kept in radians internally, so comparisons and arithmetic work the
            // same whatever measure built the value.
            get { return AngleMeasures.Radian; }
        }

        /// <summary>
        /// Returns the string representation of the specified measure value.
        /// </summary>
        /// <param name="value">A double measure value.</param>
        /// <param name="format">
        /// A format string or <see langword="null"/>. The default format will
        /// be used, if <see langword="null"/> specified.
        /// </param>
        /// <param name="formatProvider">
        /// A format provider or <see langword="null"/>. The default format
        /// provider will be used, if <see langword="null"/> specified.
        /// </param>
        /// <returns>
        /// A text representation of the value formatted using
        /// <paramref name="format"/>.
        /// </returns>
        protected override string GetString(
            DoubleMeasureValue<IAngleMeasure> value,
            string format,
            IFormatProvider formatProvider)
        {
            // Text output is always in degrees, whatever measure built the value.
            var defaultMeasure = AngleMeasures.Degree;

            // The value is converted to degrees first, so the number matches the unit suffix added
            // below.
            double defaultMeasureValue = Get(value, defaultMeasure);
            // With no format given, "F0" rounds to whole degrees, so 12.6 degrees shows as "13"
            // followed by the degree short name.
            var valueString = GetValueString(
                defaultMeasureValue, format ?? "F0", formatProvider);

            return valueString + defaultMeasure.ShortName;
        }

        /// <summary>
        /// Gets the epsilon value in the invariant measure for double
        /// precision floating point values.
        /// </summary>
        protected override double EpsilonInvariantValue
        {
            get
            {
                // This is the tolerance in radians used for comparisons. It must stay greater than
                // zero, as the Ensures below checks.
                double result = 2.7777777777777776e-07;
                Contract.Ensures(Contract.Result<double>() > 0);
                return result;
            }
        }
    }
}
