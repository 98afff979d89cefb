using System;

namespace SelreNor.Raise.Measures
{
    /// <summary>
    /// Represents a measure of <see cref="System.Double"/> value types that is relative to the metre.
    /// </summary>
    /// <typeparam name="T">The type of the measure.</typeparam>
    internal abstract class DistanceRelativeToMetreMeasure<T> : DoubleRelativeToInvariantMeasure<T>, IDistanceMeasure where T : DistanceRelativeToMetreMeasure<T>
    {
        // Constructors.

        /// <summary>
        /// Initializes a new instance of the <see cref="DistanceRelativeToMetreMeasure&lt;T&gt;"/> class with the specified factor.
        /// </summary>
        /// <param name="factor">The factor of the measure relative to its invariant measure (the metre).</param>
        protected DistanceRelativeToMetreMeasure(double factor)
            : base(factor)
        { }


        // Methods.

        /// <summary>
        /// Determines whether the specified double-precision floating-point distance value is allowable for the measure.
        /// </summary>
        /// <param name="measureValue">The double-precision floating-point distance value.</param>
        /// <returns><c>true</c> if the <paramref name="measureValue"/> is allowable for the measure; otherwise, <c>false</c>.</returns>
        public override bool ValueIsValid(double measureValue)
        {
            // Defers to Distance so that every distance measure shares one rule for which values
            // are allowed.
            return Distance.ValueIsValid(measureValue);
        }
    }
}
