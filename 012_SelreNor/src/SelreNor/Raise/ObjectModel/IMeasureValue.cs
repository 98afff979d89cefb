using System;

namespace SelreNor.Raise.ObjectModel
{
    /// <summary>
    /// Provides methods and properties common for all measure values.
    /// </summary>
    /// <typeparam name="TMeasure">The type of the measure.</typeparam>
    /// <typeparam name="TMeasureUnit">The type of the underlying measured value.</typeparam>
    /// <typeparam name="TMeasureValue">The type of this, so one implementing an interface.</typeparam>
    public interface IMeasureValue<in TMeasure, TMeasureUnit, TMeasureValue>
        : IEquatable<TMeasureValue>, IComparable<TMeasureValue>, IComparable, IFormattable
        where TMeasure : class, IMeasure<TMeasureUnit>
        where TMeasureUnit : struct
        where TMeasureValue : IMeasureValue<TMeasure, TMeasureUnit, TMeasureValue>
    {
        /// <summary>
        /// Gets whether this value is unknown.
        /// </summary>
        /// <remarks>A measure value is unknown iff this (the underlying) value fails the predicate specified in <see
        /// cref="IMeasure{TMeasureUnit}"/>.</remarks>
        bool IsUnknown { get; }

        /// <summary>
        /// Gets the actual value using the specified measure.
        /// </summary>
        /// <param name="measure">The measure to measure the value with.</param>
        /// <returns>The value of the specified measure.</returns>
        TMeasureUnit Get(TMeasure measure);

        /// <summary>
        /// This overload and the next let callers pass a format or a provider alone, instead of the
        /// pair that IFormattable requires.
        /// </summary>
        string ToString(String format);
        string ToString(IFormatProvider formatProvider);
    }

    /// <summary>
    /// Provides methods and properties common for all measures.
    /// </summary>
    /// <typeparam name="TMeasureUnit">The type of the underlying measured value.</typeparam>
    public interface IMeasure<TMeasureUnit> where TMeasureUnit : struct
    {
        /// <summary>
        /// Gets the name of the measure.
        /// </summary>
        String Name { get; }

        /// <summary>
        /// Gets the short name of the measure.
        /// </summary>
        String ShortName { get; }

        /// <summary>
        /// Determines whether a measured value is valid.
        /// </summary>
        /// <param name="measureValue">The measured value to test the specified predicate on.</param>
        /// <returns><c>true</c> if the specified value is valid; <c>false</c> otherwise.</returns>
        bool ValueIsValid(TMeasureUnit measureValue);

        /// <summary>
        /// Converts a measured value to its invariant representation.
        /// </summary>
        /// <param name="measureValue">The measured value to convert.</param>
        /// <returns>An invariant representation of the specified measured value.</returns>
        TMeasureUnit ToInvariant(TMeasureUnit measureValue);

        /// <summary>
        /// Converts an invariant representation of measured value to its measured representation.
        /// </summary>
        /// <param name="invariantValue">An invariant representation of the measured value to convert.</param>
        /// <returns>A measured representation of the specified invariant value.</returns>
        TMeasureUnit ToMeasure(TMeasureUnit invariantValue);
    }
}
