using System;

using SelreNor.Raise.Properties;

namespace SelreNor.Raise.Measures
{
    /// <summary>
    /// Contains utility methods and properties for angle measures.
    /// </summary>
    public static class AngleMeasureHelper
    {
        /// <summary>
        /// A value to rotate an angle measure by in all directions for one turn counter-clockwise in robotics domain
        /// in a system of measurement which is used internally.
        /// </summary>
        public const double InvariantRotationValue = 2 * Math.PI;

        /// <summary>
        /// Gets a normalized double value by normalizing the specified double value using the
        /// specified modulo. Normalized value will be located between zero and the specified modulo value.
        /// </summary>
        /// <param name="measureValue">Not-normalized measure value.</param>
        /// <param name="rotationValue">A rotation value to rotate an angle measure by using the modulo.</param>
        /// <returns>A normalized value.</returns>
        public static double GetNormalized(double measureValue, double rotationValue)
        {
            // A zero or negative modulus cannot define a turn, so it is rejected before the
            // division.
            if(rotationValue <= 0)
                throw new ArgumentOutOfRangeException("rotationValue", rotationValue, Resources.Exception_ArgumentIsNotPositive);

            // The C# % operator keeps the sign of the dividend, so a negative input gives a
            // negative remainder.
            double remainder = measureValue % rotationValue;
            // Shifting a negative remainder up by one turn puts the result in [0, rotationValue).
            // For example, -90 with 360 gives -90, which becomes 270.
            return remainder >= 0 ? remainder : remainder + rotationValue;
        }
    }
}
