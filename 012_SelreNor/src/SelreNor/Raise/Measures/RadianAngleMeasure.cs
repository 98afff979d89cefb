using System;
using Ralsavel.ObjectModel;
using SelreNor.Raise.Properties;

namespace SelreNor.Raise.Measures
{
    /// <summary>
    /// Represents an angle measure based on radians and implements the <see cref="IAngleMeasure"/> interface.
    /// </summary>
    internal sealed class RadianAngleMeasure : Singleton<RadianAngleMeasure>, IAngleMeasure
    {
        // Constants.

        /// <summary>
        /// The double-precision floating-point value that represents the full rotation in radians: 2π.
        /// </summary>
        public const double RotationValue = Math.PI * 2;


        // Constructors.

        private RadianAngleMeasure()
        { }


        // Methods.

        /// <summary>
        /// Gets the angle value normalized for the measure.
        /// </summary>
        /// <param name="measureValue">The angle measure value that needs to be normalized.</param>
        /// <returns>The angle value normalized for the measure.</returns>
        public double GetNormalized(double measureValue)
        {
            // Normalizing wraps by one full turn of 2π.
            return AngleMeasureHelper.GetNormalized(measureValue, RotationValue);
        }


        /// <summary>
        /// Gets the name of the measure.
        /// </summary>
        /// <returns>The name of the measure.</returns>
        public string Name
        {
            get
            {
                return Resources.Angle_Name_Radian;
            }
        }

        /// <summary>
        /// Gets the shortened name of the measure.
        /// </summary>
        /// <returns>The shortened name of the measure.</returns>
        public string ShortName
        {
            get
            {
                return Resources.Angle_ShortName_Radian;
            }
        }


        /// <summary>
        /// Determines whether the specified double-precision floating-point angle value is allowable for the measure.
        /// </summary>
        /// <param name="measureValue">The double-precision floating-point angle value.</param>
        /// <returns><c>true</c> if the <paramref name="measureValue"/> is allowable for the measure; otherwise, <c>false</c>.</returns>
        public bool ValueIsValid(double measureValue)
        {
            return Angle.ValueIsValid(measureValue);
        }

        /// <summary>
        /// Converts the measure value to the invariant value.
        /// </summary>
        /// <param name="measureValue">The double-precision floating-point measure value.</param>
        /// <returns>The invariant value that is equivalent to the measure value.</returns>
        public double ToInvariant(double measureValue)
        {
            // Radians are the invariant measure for angles, so no conversion is needed.
            return measureValue;
        }

        /// <summary>
        /// Converts the invariant value to the measure value.
        /// </summary>
        /// <param name="invariantValue">The invariant value.</param>
        /// <returns>The measure value that is equivalent to the invariant value.</returns>
        public double ToMeasure(double invariantValue)
        {
            // Values that are not allowed become 0, the unknown value, the same as in the
            // factor-based measures.
            double measureValue = ValueIsValid(invariantValue) ? invariantValue : 0;

            return measureValue;
        }
    }
}
