namespace Raise.ObjectModel
{
    using System.Diagnostics.Contracts;

    /// <summary>
    /// Exposes instructions of a Raise framework's measure.
    /// </summary>
    /// <typeparam name="TMeasureUnit">The unit-type to validate a measure against.</typeparam>
    [ContractClass(typeof(IMeasureContract))]
    public interface IMeasure<TMeasureUnit> where TMeasureUnit : struct
    {
        /// <summary>
        /// Gets the name of the unit.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets a short-name of the unit.
        /// </summary>
        string ShortName { get; }

        /// <summary>
        /// Determines whether the given value is a valid based on the measure-type of the object.
        /// </summary>
        /// <param name="measureValue">The value to check.</param>
        /// <returns><c>true</c> if the given value is valid; otherwise <c>false</c>.</returns>
        [Pure]
        bool ValueIsValid(TMeasureUnit measureValue);

        /// <summary>
        /// Gets the equivalent invariant value of the specified measure-value.
        /// </summary>
        /// <param name="measureValue">The value to convert into invariant equivalent value.</param>
        /// <returns>The equivalent invariant value of the given measure value.</returns>
        TMeasureUnit ToInvariant(TMeasureUnit measureValue);

        /// <summary>
        /// Gets the measure-equivalent value of the specific typed invariant equivalent value.
        /// </summary>
        /// <param name="invariantValue">The value to convert to its equivalent value in the specified measure.</param>
        /// <returns>The equivalent value of the measure describing the invariant value.</returns>
        TMeasureUnit ToMeasure(TMeasureUnit invariantValue);
    }

    [ContractClassFor(typeof(IMeasure<int>))]
    internal abstract partial class IMeasureContract : IMeasure<int>
    {
        /// <summary>
        /// The private constructor stops anyone from creating this contract class, which is used
        /// only to hold interface contracts.
        /// </summary>
        private IMeasureContract() { }

        /// <summary>
        /// This stub exists only so that ToInvariant's precondition can call it; each real measure
        /// provides the actual check.
        /// </summary>
        public bool ValueIsValid(int measureValue) { return default(bool); }

        /// <summary>
        /// Every implementation of IMeasure inherits this contract, so converting a value to its
        /// invariant form requires the value to be valid for that measure.
        /// </summary>
        public int ToInvariant(int measureValue)
        {
            // ToInvariant receives only values that ValueIsValid accepted, so implementations do
            // not need to guard their conversion math against them.
            Contract.Requires(this.ValueIsValid(measureValue));
            // The return value here is a placeholder for the contract tools; what callers actually
            // get comes from the implementing measure.
            return default(int);
        }
    }
}
