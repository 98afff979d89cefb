using System.Diagnostics.Contracts;
using Raise.ObjectModel;

namespace Raise.Measures
{
    /// <summary>
    /// Represents a time measure that is relative to the opportune invariant
    /// measure in seconds.
    /// </summary>
    /// <typeparam name="T">
    /// A type of time measure being serialized and deserialized and to provide
    /// a value instead of a different value or type in deserialization.
    /// </typeparam>
    internal abstract class TimeRelativeToSecondMeasure<T>
        : DoubleRelativeToInvariantMeasure<T>, ITimeMeasure
        where T : TimeRelativeToSecondMeasure<T>
    {
        /// <summary>
        /// A value is assumed to be in the form f(x) = c * x with
        /// <see cref="Factor"/> as c and x would be the measure value.
        /// So for the <see cref="TimeMeasures.Millisecond"/> which factor is 1000,
        /// to convert back to seconds call the
        /// reverse function, so f'(x) = x / c, which <see cref="Factor"/> must
        /// be greater than zero to be invertible.
        /// </summary>
        /// <param name="factor">A factor that converts a value to seconds.</param>
        protected TimeRelativeToSecondMeasure(double factor)
            : base(factor)
        {
            // A factor of zero or less could not be inverted back to seconds, so it is rejected
            // here.
            Contract.Requires(factor > 0);
        }

        /// <summary>
        /// Determines whether a the <paramref name="measureValue"/> can be
        /// understood by the measure.
        /// </summary>
        /// <param name="measureValue">A value to test.</param>
        public override bool ValueIsValid(double measureValue)
        {
            // Validity is left to Time, so every time measure accepts the same range of values as
            // seconds.
            return Time.ValueIsValid(measureValue);
        }
    }
}
