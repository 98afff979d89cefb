namespace Raise.ObjectModel
{
    using System;
    using System.Diagnostics.Contracts;

    /// <summary>
    /// Exposes requirements for implementing a measure-value of a specific measure.
    /// </summary>
    /// <typeparam name="TMeasure">The type of the measure-value to implement.</typeparam>
    /// <typeparam name="TMeasureUnit">The unit-type of the measure value.</typeparam>
    /// <typeparam name="TMeasureValue">The type binded to this interface.</typeparam>
    [ContractClass(typeof(IMeasureValueContract))]
    public interface IMeasureValue<in TMeasure, TMeasureUnit, TMeasureValue> :
        IEquatable<TMeasureValue>,
        IComparable<TMeasureValue>,
        IComparable,
        IFormattable
        where TMeasure : class, IMeasure<TMeasureUnit>
        where TMeasureUnit : struct
        where TMeasureValue : IMeasureValue<TMeasure, TMeasureUnit, TMeasureValue>
    {
        /// <summary>
        /// Gets a value indicating whether this instance of measure-value is unknown.
        /// </summary>
        bool IsUnknown { get; }

        /// <summary>
        /// Gets the equivalent value of this instance for a specified measure.
        /// </summary>
        /// <param name="measure">The measure to get its equivalent value for.</param>
        /// <returns>The equivalent value of this measure.</returns>
        [Pure]
        TMeasureUnit Get(TMeasure measure);

        /// <summary>
        /// Converts the current instance of measure-value to a specific representation of its value.
        /// </summary>
        /// <param name="format">The format to use.</param>
        /// <returns>A <see cref="string" /> containing the formatted representation of this instance.</returns>
        [Pure]
        string ToString(string format);

        /// <summary>
        /// Converts the current instance of measure-value to a specific representation of its value.
        /// </summary>
        /// <param name="formatProvider">The format provider to use.</param>
        /// <returns>A <see cref="string" /> containing the formatted representation of this instance.</returns>
        [Pure]
        string ToString(IFormatProvider formatProvider);
    }

    [ContractClassFor(typeof(IMeasureValue<IMeasure<int>, int, IMeasureValueContract>))]
    internal abstract partial class IMeasureValueContract :
        IMeasureValue<IMeasure<int>, int, IMeasureValueContract>
    {
        /// <summary>
        /// Members without contracts are left abstract, so this class only has to satisfy the
        /// interface shape.
        /// </summary>
        public abstract bool IsUnknown { get; }
        /// <summary>
        /// Equals and CompareTo come from the base interfaces and carry no extra contract here.
        /// </summary>
        public abstract bool Equals(IMeasureValueContract other);
        /// <summary>
        /// This is the generic comparison that IComparable requires for the measure-value type.
        /// </summary>
        public abstract int CompareTo(IMeasureValueContract other);
        /// <summary>
        /// This is the non-generic comparison that IComparable requires, taking an object argument.
        /// </summary>
        public abstract int CompareTo(object obj);
        /// <summary>
        /// This four-argument overload comes from IFormattable; the one-argument ToString overloads
        /// are declared separately.
        /// </summary>
        public abstract string ToString(string format, IFormatProvider formatProvider);

        /// <summary>
        /// The private constructor means this contract class can never be created.
        /// </summary>
        private IMeasureValueContract() { }
    }
}
