using System;

namespace SelreNor.Raise.Measures
{
    /// <summary>
    /// Represents a double value associated with a corresponding measure that can be serialized.
    /// </summary>
    [Serializable]
    internal struct DoubleMeasureValue<TMeasure> where TMeasure : class, SelreNor.Raise.ObjectModel.IMeasure<double>
    {
        private readonly double innerValue;

        /// <summary>
        /// The measure is not serialized. After deserialization it is null, and GetInvariantValue
        /// would fail until a measure is supplied again.
        /// </summary>
        [NonSerialized]
        private readonly TMeasure innerMeasure;

        /// <summary>
        /// Initializes a new instance of the <see cref="DoubleMeasureValue{TMeasure}"/> structure.
        /// </summary>
        /// <param name="innerValue">Double value.</param>
        /// <param name="innerMeasure">A measure that defines the double value.</param>
        public DoubleMeasureValue(double innerValue, TMeasure innerMeasure)
        {
            this.innerValue = innerValue;
            this.innerMeasure = innerMeasure;
        }

        /// <summary>
        /// Gets a double value measured using <see cref="InnerMeasure"/>.
        /// </summary>
        public double InnerValue
        {
            get { return innerValue; }
        }

        /// <summary>
        /// Gets a measure that defines <see cref="InnerValue"/>.
        /// </summary>
        public TMeasure InnerMeasure
        {
            get { return innerMeasure; }
        }

        /// <summary>
        /// Converts the value measured with the current measure to a value measured with
        /// the invariant measure.
        /// </summary>
        /// <returns>An invariant value.</returns>
        public double GetInvariantValue()
        {
            // Throws if innerMeasure is null, which is the case for a default or deserialized
            // value.
            return innerMeasure.ToInvariant(innerValue);
        }

        /// <summary>
        /// Determines whether this object contains default values.
        /// </summary>
        /// <returns>True if this object contains default values; otherwise, false.</returns>
        public bool IsDefault()
        {
            // The default struct has value 0 and a null measure. Only 0 combined with no measure
            // counts as default, so 0 with a real measure does not.
            var defaultObject = new DoubleMeasureValue<TMeasure>();

            // Measures are compared by reference, which matches their singleton instances.
            return innerValue == defaultObject.innerValue &&
                object.ReferenceEquals(innerMeasure, defaultObject.innerMeasure);
        }
    }
}
