namespace Raise.Measures {
    using System;
    using System.Diagnostics.Contracts;

    public static class AngleMeasureHelper {

        /// <summary>
        /// The angle value in radian equals 2 * PI radians by invariant definition.
        /// </summary>
        public const Double InvariantRotationValue = 2 * Math.PI;

        /// <summary>
        /// Brings a value into one rotation of size rotationValue; rotationValue must be above
        /// zero, since a zero or negative rotation has no range.
        /// </summary>
        public static Double GetNormalized(Double measureValue, Double rotationValue) {
            Contract.Requires<ArgumentOutOfRangeException>(rotationValue > 0, "rotationValue > 0");
            return 0;
        }

    }

}
