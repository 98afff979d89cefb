using System;
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;
using Raise.ObjectModel;
using Raise.Properties;

namespace Raise.Measures
{
    /// <summary>
    /// Represents the radian angle measure. Getting instances are done using
    /// the <see cref="AngleMeasures"/> class.
    /// </summary>
    internal sealed class RadianAngleMeasure
        : Singleton<RadianAngleMeasure>, IAngleMeasure
    {
        /// <summary>
        /// Defines the measure amount that rotates one complete spin around an
        /// axis.
        /// </summary>
        public const double RotationValue = AngleMeasureHelper.InvariantRotationValue;

        /// <summary>
        /// Private so the only instance is the Singleton one, reached through AngleMeasures.
        /// </summary>
        private RadianAngleMeasure()
        {
        }

        /// <summary>
        /// Gets the normalized value of the measure.
        /// </summary>
        /// <param name="measureValue">A value of the measure.</param>
        /// <returns>A normalized value of the measure.</returns>
        public double GetNormalized(double measureValue)
        {
            // The input must already be a valid angle, and the Ensures below keeps the result
            // valid too.
            Contract.Requires(this.ValueIsValid(measureValue));
            // The value is wrapped by one full turn of 2π, so that turns which differ by a whole
            // rotation give the same result.
            double result = AngleMeasureHelper.GetNormalized(measureValue, RotationValue);
            Contract.Ensures(this.ValueIsValid(Contract.Result<double>()));
            return result;
        }

        /// <summary>
        /// Gets the full name of the measure.
        /// </summary>
        public string Name
        {
            get
            {
                // The name comes from resources so it can be localized, and the Ensures promises
                // it is never null.
                var result = Resources.Angle_Name_Radian;
                Contract.Ensures(result != null);
                return result;
            }
        }

        /// <summary>
        /// Gets the abbreviated name of the measure.
        /// </summary>
        public string ShortName
        {
            get
            {
                var result = Resources.Angle_ShortName_Radian;
                Contract.Ensures(result != null);
                return result;
            }
        }

        /// <summary>
        /// Determines whether a the <paramref name="measureValue"/> can be
        /// understood by the measure.
        /// </summary>
        /// <param name="measureValue">A value to test.</param>
        public bool ValueIsValid(double measureValue)
        {
            // Validity is left to Angle, so all angle measures accept the same range of values.
            return Angle.ValueIsValid(measureValue);
        }

        /// <summary>
        /// Converts an invariant value to a value in the measure.
        /// </summary>
        /// <param name="measureValue">
        /// A invariant value to convert to the measure.
        /// </param>
        /// <returns>
        /// The converted value in the measure. If the value is invalid the the
        /// measure will return unknown value.
        /// </returns>
        public double ToInvariant(double measureValue)
        {
            // Radian is the invariant measure, so no conversion factor applies.
            return measureValue;
        }

        /// <summary>
        /// Converts a value in the measure to an invariant value.
        /// </summary>
        /// <param name="invariantValue">
        /// A value in the measure to convert to the invariant value.
        /// </param>
        /// <returns>
        /// The converted invariant value. If the value is invalid the invariant
        /// value will be unknown.
        /// </returns>
        public double ToMeasure(double invariantValue)
        {
            // Values that fail ValueIsValid map to 0.
            var result = ValueIsValid(invariantValue) ? invariantValue : 0;
            return result;
        }
    }
}
