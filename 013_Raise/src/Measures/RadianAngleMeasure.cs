/*
 * Defines the radian, the invariant angle measure, so conversions return their input unchanged.
 * Its full-turn constant of 2π also drives degree conversions, and its normalization wraps any
 * angle into the range from zero up to one turn.
 */
namespace Raise.Measures
{
    using Ralsavel.ObjectModel;
    using System;
    using System.Diagnostics.Contracts;

    internal sealed class RadianAngleMeasure : Singleton<RadianAngleMeasure>, IAngleMeasure
    {
        /// <summary>
        /// One full turn, also used by the degree measure to scale between the two.
        /// </summary>
        public const double RotationValue = 2 * Math.PI;

        public double GetNormalized(double measureValue)
        {
            // Remainder by 2π keeps the input's sign, so a negative remainder is shifted up by one rotation.
            var result = measureValue % RadianAngleMeasure.RotationValue;
            if (result < 0)
            {
                // For example -π/2 gives a remainder of -π/2 and becomes 3π/2.
                result += RadianAngleMeasure.RotationValue;
            }
            return result;
        }

        public string Name
        {
            get
            {
                return "radian";
            }
        }

        public string ShortName
        {
            get
            {
                return "rad";
            }
        }

        public bool ValueIsValid(double measureValue)
        {
            // Zero passes and any negative angle fails.
            return measureValue >= default(double);
        }

        public double ToInvariant(double measureValue)
        {
            return measureValue;
        }

        public double ToMeasure(double invariantValue)
        {
            return invariantValue;
        }
    }
}
