using System;
using Ralsavel.ObjectModel;
using SelreNor.Raise.ObjectModel;

namespace SelreNor.Raise.Measures
{
    /// <summary>
    /// Represents a measure of <see cref="System.Double"/> value types that is relative to its invariant measure.
    /// </summary>
    /// <typeparam name="T">The type of the measure.</typeparam>
    internal abstract class DoubleRelativeToInvariantMeasure<T> : Singleton<T>, IMeasure<double> where T : DoubleRelativeToInvariantMeasure<T>
    {
        // Fields.

        private readonly double factor;


        // Properties.

        /// <summary>
        /// Gets the name of the measure.
        /// </summary>
        /// <returns>The name of the measure.</returns>
        public abstract string Name
        {
            get;
        }

        /// <summary>
        /// Gets the shortened name of the measure.
        /// </summary>
        /// <returns>The shortened name of the measure.</returns>
        public abstract string ShortName
        {
            get;
        }


        // Constructors.

        /// <summary>
        /// Initializes a new instance of the <see cref="DoubleRelativeToInvariantMeasure&lt;T&gt;"/> class with the specified factor.
        /// </summary>
        /// <param name="factor">The factor of the measure relative to its invariant measure.</param>
        protected DoubleRelativeToInvariantMeasure(double factor)
        {
            // The factor is the number of measure units in one invariant unit, for example 1000
            // for millimetres per metre. A zero factor makes ToInvariant divide by zero.
            this.factor = factor;
        }


        // Methods.

        /// <summary>
        /// Determines whether the specified double-precision floating-point measure value is allowable for the measure.
        /// </summary>
        /// <param name="measureValue">The double-precision floating-point measure value.</param>
        /// <returns><c>true</c> if the <paramref name="measureValue"/> is allowable for the measure; otherwise, <c>false</c>.</returns>
        public abstract bool ValueIsValid(double measureValue);

        /// <summary>
        /// Converts the measure value to the invariant value.
        /// </summary>
        /// <param name="measureValue">The double-precision floating-point measure value.</param>
        /// <returns>The invariant value that is equivalent to the measure value.</returns>
        public double ToInvariant(double measureValue)
        {
            // Divides by the factor, so 2500 millimetres with a factor of 1000 gives 2.5 metres.
            return measureValue / factor;
        }

        /// <summary>
        /// Converts the invariant value to the measure value.
        /// </summary>
        /// <param name="invariantValue">The invariant value.</param>
        /// <returns>The measure value that is equivalent to the invariant value.</returns>
        public double ToMeasure(double invariantValue)
        {
            // The check runs on the invariant value before scaling, and anything not allowed, such
            // as a negative number, becomes 0, which the providers treat as unknown.
            double measureValue = ValueIsValid(invariantValue) ? invariantValue * factor : 0;

            return measureValue;
        }
    }
}
