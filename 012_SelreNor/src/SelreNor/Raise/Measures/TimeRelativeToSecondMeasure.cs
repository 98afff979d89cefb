using System;

namespace SelreNor.Raise.Measures
{
    /// <summary>
    /// Represents a measure of <see cref="System.Double"/> value types that is relative to the second.
    /// </summary>
    /// <typeparam name="T">The type of the measure.</typeparam>
    internal abstract class TimeRelativeToSecondMeasure<T> : DoubleRelativeToInvariantMeasure<T>, ITimeMeasure where T : TimeRelativeToSecondMeasure<T>
    {
        // Constructors.

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeRelativeToSecondMeasure&lt;T&gt;"/> class with the specified factor.
        /// </summary>
        /// <param name="factor">The factor of the measure relative to its invariant measure (the second).</param>
        protected TimeRelativeToSecondMeasure(double factor)
            : base(factor)
        { }


        // Methods.

        /// <summary>
        /// Determines whether the specified double-precision floating-point time value is allowable for the measure.
        /// </summary>
        /// <param name="measureValue">The double-precision floating-point time value.</param>
        /// <returns><c>true</c> if the <paramref name="measureValue"/> is allowable for the measure; otherwise, <c>false</c>.</returns>
        public override bool ValueIsValid(double measureValue)
        {
            // Defers to Time so that all time measures share one rule for which values are
            // allowed.
            return Time.ValueIsValid(measureValue);
        }
    }
}
