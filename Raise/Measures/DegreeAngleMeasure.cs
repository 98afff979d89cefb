using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;
using Raise.Properties;

namespace Raise.Measures {
    /// <summary>
    /// Represents the degree angle measure.
    /// </summary>
    sealed class DegreeAngleMeasure : Singleton<DegreeAngleMeasure>, IAngleMeasure {
        #region Constants

        /// <summary>
        /// The number of degreess in a full turn.
        /// </summary>
        public const double RotationValue = 360d;

        #endregion
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DegreeAngleMeasure"/> class.
        /// </summary>
        private DegreeAngleMeasure()
            : base() {
            // Nothing to do.
        }

        #endregion
        #region Methods

        /// <summary>
        /// Gets the normalized version of the specified measure value.
        /// </summary>
        /// <param name="measureValue">The measure value.</param>
        /// <returns>The normalized version of the specified measure value.</returns>
        [Pure]
        public double GetNormalized(double measureValue) {
            Contract.Requires(ValueIsValid(measureValue));

            // Folds the value into [0, 360): -90 becomes 270 and 450 becomes 90.
            var result = AngleMeasureHelper.GetNormalized(measureValue, RotationValue);

            Contract.Assume(ValueIsValid(result));

            Contract.Ensures(ValueIsValid(Contract.Result<double>()));

            return result;
        }

        #endregion
        #region IAngleMeasure Membres

        /// <summary>
        /// Gets the name of this unit.
        /// </summary>
        /// <value>The name of this unit.</value>
        public string Name {
            get {
                var result = Resources.Angle_Name_Degree;

                Contract.Ensures(result != null);

                return result;
            }
        }

        /// <summary>
        /// Gets the short name (e.g. symbol) of this unit.
        /// </summary>
        /// <value>The short name (e.g. symbol) of this unit.</value>
        public string ShortName {
            get {
                var result = Resources.Angle_ShortName_Degree;

                Contract.Ensures(result != null);

                return result;
            }
        }

        /// <summary>
        /// Verifies whether the specified value is valid, i.e. if can be used as value for this measure.
        /// </summary>
        /// <param name="measureValue">The measure value to verify.</param>
        /// <returns>
        ///   <see langword="true"/> if the value is valid;
        ///   otherwise <see langword="false"/>.
        /// </returns>
        public bool ValueIsValid(double measureValue) {
            return Angle.ValueIsValid(measureValue);
        }

        /// <summary>
        /// Converts the specified value in this measure into an equivalent value in the invariant measure.
        /// </summary>
        /// <param name="measureValue">The value in this measure.</param>
        /// <returns>
        /// The value, converted into the invariant measure.
        /// </returns>
        public double ToInvariant(double measureValue) {
            // Scales degrees to radians through the full-turn ratio: 180 becomes π.
            var result = (measureValue / RotationValue) * AngleMeasureHelper.InvariantRotationValue;

            return result;
        }

        /// <summary>
        /// Converts the specified value in the invariant measure into an equivalent value in this measure.
        /// </summary>
        /// <param name="invariantValue">The invariant value.</param>
        /// <returns>
        /// The value, converted into this measure.
        /// </returns>
        public double ToMeasure(double invariantValue) {
            // Invalid invariant values map to 0 rather than throwing.
            var result =
                Angle.ValueIsValid(invariantValue) ?
                (invariantValue / AngleMeasureHelper.InvariantRotationValue) * RotationValue :
                0d;

            return result;
        }

        #endregion
    }
}
