using System;
using System.Diagnostics.Contracts;

namespace Raise.Measures {
    /// <summary>
    /// Represents a double value associated to a measure that is associated to a lineat transformation (e.g. multiplication)
    /// </summary>
    /// <typeparam name="TMeasure">The measure type.</typeparam>

    [Serializable]
    struct DoubleMeasureValue<TMeasure> where TMeasure : class, ObjectModel.IMeasure<double> {
        #region Fields

        /// <summary>
        /// Only the number is serialized. The measure is marked NonSerialized, so after
        /// deserialization it is null unless it is restored elsewhere.
        /// </summary>
        private readonly double innerValue;
        [NonSerialized]
        private readonly TMeasure innerMeasure;

        #endregion
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DoubleMeasureValue&lt;TMeasure&gt;"/> structure.
        /// </summary>
        /// <param name="innerValue">The double value associated to the specified measure.</param>
        /// <param name="innerMeasure">The measure associated to the double value.</param>
        public DoubleMeasureValue(double innerValue, TMeasure innerMeasure) {
            this.innerValue = innerValue;
            this.innerMeasure = innerMeasure;
        }

        #endregion
        #region Properties

        /// <summary>
        /// Gets the double value associated to the measure.
        /// </summary>
        /// <value>The double value.</value>
        public double InnerValue { get { return innerValue; } }

        /// <summary>
        /// Gets the measure.
        /// </summary>
        /// <value>The measure.</value>
        public TMeasure InnerMeasure {
            get {
                // A default instance holds a null measure, so callers must rule out IsDefault
                // before they read this.
                Contract.Assume(innerMeasure != null);
                var result = innerMeasure;

                Contract.Ensures(result != null);

                return result;
            }
        }

        #endregion
        #region Methods

        /// <summary>
        /// Gets the value in the invariant measure.
        /// </summary>
        /// <returns>The value converted into the invariant measure.</returns>
        [Pure]
        public double GetInvariantValue() {
            // On a default instance the measure is null and the call below would throw.
            Contract.Requires(!IsDefault());

            var result = innerMeasure.ToInvariant(innerValue);

            return result;
        }

        /// <summary>
        /// Determines whether this instance is the default instance.
        /// </summary>
        /// <returns>
        ///   <see langword="true"/> if this instance is the default instance;
        ///   otherwise <see langword="false"/>.
        /// </returns>
        [Pure]
        public bool IsDefault() {
            // An instance counts as default only when the value is 0 and the measure is null, so 0
            // in a real measure is not default.
            var def = default(DoubleMeasureValue<TMeasure>);

            var result =
                innerValue == def.innerValue &&
                object.ReferenceEquals(innerMeasure, def.innerMeasure);

            return result;
        }

        #endregion
    }
}
