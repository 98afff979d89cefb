using System;

namespace SelreNor.Raise.Measures
{
    /// <summary>
    /// Provides implementation of methods for all angle value objects.
    /// </summary>
    internal sealed class AngleProvider : PositiveDoubleMeasureProvider<IAngleMeasure, AngleProvider>
    {
        // Constructors.

        private AngleProvider()
        { }


        // Methods.

        /// <summary>
        /// Gets the normalized angle value of the passed angle value object.
        /// </summary>
        /// <param name="value">The angle value whose normalized value needs to be gotten.</param>
        /// <returns>The normalized angle value.</returns>
        public DoubleMeasureValue<IAngleMeasure> GetNormalized(DoubleMeasureValue<IAngleMeasure> value)
        {
            // Unknown values are returned unchanged without normalizing.
            if (IsUnknown(value)) return value;

            double normalizedInnerValue = value.InnerMeasure.GetNormalized(value.InnerValue);
            DoubleMeasureValue<IAngleMeasure> normalizedValue = new DoubleMeasureValue<IAngleMeasure>(normalizedInnerValue, value.InnerMeasure);

            return normalizedValue;
        }


        // Properties.

        /// <summary>
        /// Gets the degree angle measure.
        /// </summary>
        /// <returns>The degree angle measure.</returns>
        protected override IAngleMeasure DefaultMeasure
        {
            get
            {
                // Degrees are used for hashing, reading serialized or XML data, and display.
                return AngleMeasures.Degree;
            }
        }

        /// <summary>
        /// Gets the radian angle measure.
        /// </summary>
        /// <returns>The Radian angle measure.</returns>
        protected override IAngleMeasure InvariantMeasure
        {
            get
            {
                return AngleMeasures.Radian;
            }
        }


        /// <summary>
        /// Gets the string associated to the specified angle value object.
        /// </summary>
        /// <param name="value">The angle value object whose string needs to be gotten.</param>
        /// <param name="format">The format.</param>
        /// <param name="formatProvider">The format provider.</param>
        /// <returns>The string associated to the <paramref name="value"/>.</returns>
        protected override string GetString(DoubleMeasureValue<IAngleMeasure> value, string format, IFormatProvider formatProvider)
        {
            IAngleMeasure degreeMeasure = AngleMeasures.Degree;
            double degreeValue = Get(value, degreeMeasure);
            // With no format given, the angle is shown as whole degrees.
            string degreeValueString = GetValueString(degreeValue, format ?? "F0", formatProvider);

            return degreeValueString + degreeMeasure.ShortName;
        }


        /// <summary>
        /// Gets the double-precision floating-point nonnegative value that is the smallest fraction that is considered valid: 1 / 3600000.
        /// </summary>
        /// <returns>The double-precision floating-point nonnegative value that is the smallest fraction that is considered valid: 1 / 3600000.</returns>
        protected override double EpsilonInvariantValue
        {
            get
            {
                // Roughly 1/3600000 of a radian, which is why the angle that Unknown is built with
                // is compared within this tolerance.
                return 1d / 3600000;
            }
        }
    }
}
