using System;
using System.Diagnostics.Contracts;

namespace Raise.Measures {
    /// <summary>
    /// Provides helper method for measures associated to angles 
    /// </summary>
    public static class AngleMeasureHelper {
        #region Constants

        /// <summary>
        /// Gets the invariant rotation value, i.e. a full turn in rad.
        /// </summary>
        /// <value>The invariant rotation value.</value>
        public const double InvariantRotationValue = 2d * Math.PI;

        #endregion
        #region Methods

        /// <summary>
        /// Gets the normalized version of the specified rotation.
        /// </summary>
        /// <param name="measureValue">The unnormalized rotation measure value.</param>
        /// <param name="rotationValue">The rotation value used as reference.</param>
        /// <returns>The normalized version of the specified rotation measure value.</returns>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="rotationValue"/> is less than or equals to zero.</exception>
        public static double GetNormalized(double measureValue, double rotationValue) {
            if (rotationValue <= 0d) throw new ArgumentOutOfRangeException("rotationValue", rotationValue, Properties.Resources.Exception_ArgumentIsNotPositive);
            Contract.EndContractBlock();

            // C# % keeps the sign of the dividend, so negative inputs give a negative remainder:
            // -30 % 360 is -30.
            var mod = measureValue % rotationValue;
            // Negative remainders are shifted up by one turn: -30 becomes 330. The result then
            // lies in [0, rotationValue), apart from rounding at tiny negative values.
            var result = mod >= 0d ? mod : mod + rotationValue;

            return result;
        }

        #endregion
    }
}
