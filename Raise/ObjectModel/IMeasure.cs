using System;
using System.Diagnostics.Contracts;

namespace Raise.ObjectModel
{
    /// <summary>
    /// Describes measure value to use convenient conversions.
    /// </summary>
    public interface IMeasureValue<in TMeasure, TMeasureUnit, TMeasureValue> :
        IEquatable<TMeasureValue>,
        IComparable<TMeasureValue>,
        IComparable,
        IFormattable
        where TMeasure : class, IMeasure<TMeasureUnit>
        where TMeasureUnit : struct
        where TMeasureValue : IMeasureValue<TMeasure, TMeasureUnit, TMeasureValue>
    {
        /// <summary>Gets a value indicating whether this <see cref="ObjectModel.IMeasureValue{TMeasure,TMeasureUnit,TMeasureValue}"/> is unknown.</summary>
        /// <value><c>true</c> if the unknown; otherwise, <c>false</c>.</value>
        bool IsUnknown { get; }
        
        /// <summary>
        /// Returns a value represented as <typeparamref name="TMeasure"/>.
        /// </summary>
        /// <param name="measure">The measure to which to be converted the value.</param>
        /// <returns>Value converted.</returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="measure"/> is <c>null</c>.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// Value of <typeparamref name="TMeasureUnit"/> is not valid in specified <typeparamref name="TMeasure"/>.
        /// </exception>
        [Pure]
        TMeasureUnit Get(TMeasure measure);

        /// <summary>
        /// Converts a value to string using a specified format.
        /// </summary>
        /// <param name="format">Format to convert the value.</param>
        /// <returns>String, that consists a string representation of value.</returns>
        /// <exception cref="FormatException">
        /// Specified format is incorrect.
        /// </exception>
        [Pure]
        string ToString(string format);
        
        /// <summary>
        /// Converts a value to string using a specified format or culture-specific format.
        /// </summary>
        /// <param name="formatProvider">Format provider to initialize a format local-sensitive string.</param>
        /// <returns>String, that consists a string representation of value.</returns>
        /// <exception cref="FormatException">
        /// Specified format is incorrect.
        /// </exception>
        [Pure]
        string ToString(IFormatProvider formatProvider);
    }

    /// <summary>
    /// Base interface for measures of values.
    /// </summary>
    /// <typeparam name="TMeasureUnit">Type of measure value.</typeparam>
    [ContractClass(typeof(IMeasureContract<>))]
    public interface IMeasure<TMeasureUnit>
        where TMeasureUnit : struct
    {
        /// <summary>
        /// Long name of the measure.
        /// </summary>
        /// <value>Name of the measure.</value>
        string Name { get; }

        /// <summary>
        /// Short name of the measure.
        /// </summary>
        /// <value>Short name of the measure.</value>
        string ShortName { get; }

        /// <summary>
        /// Determines whether specified value is valid measure value.
        /// </summary>
        /// <param name="measureValue">The value to check validity.</param>
        /// <returns>True if value is valid in current measure.</returns>
        [Pure]
        bool ValueIsValid(TMeasureUnit measureValue);
        
        /// <summary>
        /// Converts the value to invariant type of measure.
        /// </summary>
        /// <param name="measureValue">Value to convert.</param>
        /// <returns>Value from this measure in invariant form.</returns>
        TMeasureUnit ToInvariant(TMeasureUnit measureValue);

        /// <summary>
        /// Converts the specified value of invariant of measure to specified value of this measure.
        /// </summary>
        /// <param name="invariantValue">The invariant value to convert.</param>
        /// <returns>Value of current measure converted from invariant value.</returns>
        TMeasureUnit ToMeasure(TMeasureUnit invariantValue);
    }
    
    /// <summary>
    /// Tied to IMeasure by ContractClass on the interface. The Code Contracts tools apply any
    /// contracts written here to every implementation. The class is abstract and not called
    /// directly, so its bodies only produce default values.
    /// </summary>
    [ContractClassFor(typeof(IMeasure<>))]
    abstract class IMeasureContract<TMeasureUnit> : IMeasure<TMeasureUnit>
        where TMeasureUnit : struct
    {
        public string Name
        {
            // Contract.Result refers to the property's return value. With no Contract.Ensures
            // around it, Name carries no inherited postcondition, and implementations add their
            // own non-null checks.
            get { return Contract.Result<string>(); }
        }

        public string ShortName
        {
            get { return Contract.Result<string>(); }
        }
        
        /// <summary>
        /// No Requires or Ensures are declared, so each implementation alone decides which values
        /// pass ValueIsValid.
        /// </summary>
        public bool ValueIsValid(TMeasureUnit measureValue)
        {
            return default(bool);
        }

        /// <summary>
        /// No contract links ToInvariant and ToMeasure. The metre measure, for instance, returns an
        /// invalid value unchanged from ToInvariant but maps it to 0 in ToMeasure.
        /// </summary>
        public TMeasureUnit ToInvariant(TMeasureUnit measureValue)
        {
            return default(TMeasureUnit);
        }

        public TMeasureUnit ToMeasure(TMeasureUnit invariantValue) 
        {
            return default(TMeasureUnit);
        }
    }
}
