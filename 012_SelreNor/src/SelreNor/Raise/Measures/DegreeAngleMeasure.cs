using Ralsavel.ObjectModel;

using SelreNor.Raise.Properties;

namespace SelreNor.Raise.Measures
{
    /// <summary>
    /// Represents a class of angular measures where one unit is 360th part of the full circle (1 turn).
    /// </summary>
    internal sealed class DegreeAngleMeasure : Singleton<DegreeAngleMeasure>, IAngleMeasure
    {
        /// <summary>
        /// A value to rotate an angle measure by in all directions for one full turn counter-clockwise.
        /// </summary>
        public const double RotationValue = 360;

        private DegreeAngleMeasure()
        {
        }

        /// <summary>
        /// The result falls in [0, 360); for example, -30 becomes 330.
        /// </summary>
        public double GetNormalized(double measureValue)
        {
            double normalized = AngleMeasureHelper.GetNormalized(measureValue, RotationValue);
            return normalized;
        }

        public string Name
        {
            get { return Resources.Angle_Name_Degree; }
        }

        public string ShortName
        {
            get { return Resources.Angle_ShortName_Degree; }
        }

        public bool ValueIsValid(double measureValue)
        {
            return Angle.ValueIsValid(measureValue);
        }

        public double ToInvariant(double measureValue)
        {
            // Scales degrees to radians through the ratio of turns. For example, 180 / 360 * 2π =
            // π.
            return measureValue / RotationValue * AngleMeasureHelper.InvariantRotationValue;
        }

        /// <summary>
        /// Converts back from radians. For example, π / 2π * 360 = 180. An invalid invariant value
        /// yields 0.
        /// </summary>
        public double ToMeasure(double invariantValue)
        {
            double value = ValueIsValid(invariantValue) ?
                invariantValue / AngleMeasureHelper.InvariantRotationValue * RotationValue :
                0d;

            return value;
        }
    }
}
