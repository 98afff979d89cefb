/*
 * Defines the degree as an angle measure, with 360 units per full turn, converted to and from
 * radians through the two measures' full-turn constants.
 */
namespace Raise.Measures
{
    using Ralsavel.ObjectModel;
    using System.Diagnostics.Contracts;

    internal sealed class DegreeAngleMeasure : Singleton<DegreeAngleMeasure>, IAngleMeasure
    {
        public const double RotationValue = 360;

        public double GetNormalized(double measureValue)
        {
            // The remainder keeps the sign of the input: 370 gives 10, and 360 gives 0.
            var result = measureValue % DegreeAngleMeasure.RotationValue;
            return result;
        }

        public string Name
        {
            get
            {
                return "degree";
            }
        }

        public string ShortName
        {
            get
            {
                return "°";
            }
        }

        public bool ValueIsValid(double measureValue)
        {
            // The radian measure maps zero to zero, so only negative degree values fail this
            // check.
            var result = measureValue >= RadianAngleMeasure.Instance.ToMeasure(default(double));
            return result;
        }

        public double ToInvariant(double measureValue)
        {
            // Scales by 2π over 360: 180 degrees becomes π radians.
            var result = measureValue * RadianAngleMeasure.RotationValue / DegreeAngleMeasure.RotationValue;
            return result;
        }

        public double ToMeasure(double invariantValue)
        {
            // Inverse of ToInvariant: π radians becomes 180 degrees.
            var result = invariantValue * DegreeAngleMeasure.RotationValue / RadianAngleMeasure.RotationValue;
            return result;
        }
    }
}
