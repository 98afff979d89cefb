using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Ralsavel.ObjectModel;
using SelreNor.Raise.Properties;

namespace SelreNor.Raise.Measures {
    using ObjectModel;

    /// <summary>
    ///   Represents an arbitrary point on a time axis or difference between two points on a time axis.
    /// </summary>
    /// <invariants>
    ///   <invariant>Is((object)value &lt; 0) implies IsUnknown</invariant>
    /// </invariants>
    [Serializable]
    public struct Time : IMeasureValue<ITimeMeasure, double, Time>, ISerializable, IXmlSerializable {
        private DoubleMeasureValue<ITimeMeasure> value;
        private Time(DoubleMeasureValue<ITimeMeasure> value) {
            this.value = value;
        }

        /// <summary>
        /// Static contract checking is turned off for this constructor, and the checks below run at
        /// run time.
        /// </summary>
        [ContractVerification(false)]
        public Time(double measureValue, ITimeMeasure measure) {
            // The null check comes first because the next check calls a method on measure.
            if(measure == null) {
                throw new ArgumentNullException("measure");
            }

            // The measure decides which numbers it accepts, and rejected values never reach the
            // stored field.
            if(!measure.ValueIsValid(measureValue)) {
                throw new ArgumentException("measureValue");
            }

            this.value = new DoubleMeasureValue<ITimeMeasure>(measureValue, measure);
        }

        private DoubleMeasureValue<ITimeMeasure> Value {
            get {
                // A default(Time), such as an array element or an unassigned field, holds a
                // default inner value. It is swapped for provider.Unknown on first read, so every
                // member sees the unknown value rather than the raw default. The write only
                // changes the copy this getter runs on.
                if (this.value.IsDefault()) {
                    this.value = provider.Unknown;
                }

                return this.value;
            }

            set { this.value = value; }
        }

        [ContractInvariantMethod]
        [SuppressMessage("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode", Justification = "This is the invariant method for Code Contracts.")]
        private void ObjectInvariant() {
            // Every known value is non-negative; only an unknown value is exempt from this rule.
            Contract.Invariant(this.Value >= 0d || this.IsUnknown);
        }

        #region ISerializable implementation
        [SuppressMessage("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode", Justification = "Serialization ctor.")]
        private Time(SerializationInfo info, StreamingContext context) {
            // State is restored through the provider, and the stored value is assigned without the
            // public constructor's validation.
            this.value = provider.SerializationConstructor(info);
        }

        /// <summary>
        /// Known values are replaced by provider.GetDefault of themselves before writing, and
        /// unknown values are written as they stand. The replacement is stored back into this
        /// instance, not only into the output.
        /// </summary>
        private void setupForSerialization() {
            if(!provider.IsUnknown(Value)) {
                Value = provider.GetDefault(Value);
            }
        }

        /// <summary>
        /// Populates a SerializationInfo with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The SerializationInfo to populate with data.</param>
        /// <param name="context">The destination (see StreamingContext) for this serialization.</param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context) {
            setupForSerialization();
            // The value is normalized first, so the serialized data always reflects the normalized
            // value.
            provider.GetSerializationData(info, Value);
        }
        #endregion

        #region IXmlSerializable implementation
        /// <summary>
        /// This method is reserved and should not be used. When implementing the IXmlSerializable interface, you should return null (Nothing in Visual Basic) from this method, and instead, if specifying a custom schema is required, apply the <see cref="T:System.Xml.Serialization.XmlSchemaProviderAttribute"></see> to the class.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Xml.Schema.XmlSchema"></see> that describes the XML representation of the object that is produced by the <see cref="M:System.Xml.Serialization.IXmlSerializable.WriteXml(System.Xml.XmlWriter)"></see> method and consumed by the <see cref="M:System.Xml.Serialization.IXmlSerializable.ReadXml(System.Xml.XmlReader)"></see> method.
        ///   </returns>
        public XmlSchema GetSchema() {
            return null;
        }

        /// <summary>
        /// Generates an object from its XML representation.
        /// </summary>
        /// <param name="reader">The <see cref="T:System.Xml.XmlReader"></see> stream from which the object is deserialized.</param>
        public void ReadXml(XmlReader reader) {
            // This overwrites the value of the variable it is called on; a struct copy is left
            // unchanged.
            Value = provider.ReadXml(reader);
        }

        /// <summary>
        /// Converts an object into its XML representation.
        /// </summary>
        /// <param name="writer">The <see cref="T:System.Xml.XmlWriter"></see> stream to which the object is serialized.</param>
        public void WriteXml(XmlWriter writer) {
            setupForSerialization();
            // The value is normalized before writing, in the same way as binary serialization.
            provider.WriteXml(writer, Value);
        }
        #endregion

        /// <summary> Default value that represents the unknown <see cref="Time"/> value.
        /// </summary>
        public const Double UnknownValue = 0D;

        /// <summary>
        /// Static field initializers run in textual order, so this field must stay above
        /// UnknownString, Unknown and Epsilon. Those fields read provider while they are built, and
        /// moving this line below them would make them see a null provider.
        /// </summary>
        private static readonly TimeProvider provider = Singleton<TimeProvider>.Instance;

        /// <summary> Explicitly converts the <see cref="Time"/> value to a <see cref="TimeSpan"/> value.
        /// </summary>
        /// <param name="time">Value that will be explicitly converted to a <see cref="TimeSpan"/> value.</param>
        /// <returns>An explicitly converted <see cref="TimeSpan"/> value.</returns>
        public static explicit operator TimeSpan(Time time) {
            // The conversion is explicit because it floors to whole milliseconds and requires less
            // than one day.
            return time.ToTimeSpan();
        }

        /// <summary> Implicitly converts a <see cref="TimeSpan"/> value to a <see cref="Time"/> value.
        /// </summary>
        /// <param name="timeSpan">Value that will be implicitly converted to a <see cref="Time"/> value.</param>
        /// <returns>A <see cref="Time"/> value.</returns>
        public static implicit operator Time(TimeSpan timeSpan) {
            // The conversion is implicit, but the one-day precondition of FromTimeSpan still
            // applies.
            return FromTimeSpan(timeSpan);
        }

        /// <summary> Checks if the <see cref="Time"/> values are equal.
        /// </summary>
        /// <param name="first">First <see cref="Time"/> value to be compared.</param>
        /// <param name="second">Second <see cref="Time"/> value to be compared.</param>
        /// <returns>True, if <see cref="Time"/> values are equal, false otherwise.</returns>
        public static bool operator ==(Time first, Time second) {
            // With two Time arguments this binds to the static Equals(Time, Time), not
            // object.Equals, so the comparison goes through provider.OpEquality.
            return Equals(first, second);
        }

        /// <summary> Checks if the <see cref="Time"/> values are inequal.
        /// </summary>
        /// <param name="first">First <see cref="Time"/> value to be compared.</param>
        /// <param name="second">Second <see cref="Time"/> value to be compared.</param>
        /// <returns>True, if <see cref="Time"/> values are unequal, false otherwise.</returns>
        public static bool operator !=(Time first, Time second) {
            // This calls provider.OpInequality directly, while == goes through Equals and
            // provider.OpEquality. A change to one comparison must be matched in the other so that
            // == and != stay complementary.
            return provider.OpInequality(first.Value, second.Value);
        }

        /// <summary> Checks if the first <see cref="Time"/> value is less than the second <see cref="Time"/> value.
        /// </summary>
        /// <param name="first">First <see cref="Time"/> value to be compared.</param>
        /// <param name="second">Second <see cref="Time"/> value to be compared.</param>
        /// <returns>True, if the first <see cref="Time"/> value is less than the second <see cref="Time"/> value, false otherwise.</returns>
        public static bool operator <(Time first, Time second) {
            return provider.OpLessThan(first.Value, second.Value);
        }

        /// <summary> Checks if the first <see cref="Time"/> value is less than or equal to the second <see cref="Time"/> value.
        /// </summary>
        /// <param name="first">First <see cref="Time"/> value to be compared.</param>
        /// <param name="second">Second <see cref="Time"/> value to be compared.</param>
        /// <returns>True, if the first <see cref="Time"/> value is less than or equal to the second <see cref="Time"/> value, false otherwise.</returns>
        public static bool operator <=(Time first, Time second) {
            return provider.OpLessThanOrEqual(first.Value, second.Value);
        }

        /// <summary> Checks if the first <see cref="Time"/> value is greater than the second <see cref="Time"/> value.
        /// </summary>
        /// <param name="first">First <see cref="Time"/> value to be compared.</param>
        /// <param name="second">Second <see cref="Time"/> value to be compared.</param>
        /// <returns>True, if the first <see cref="Time"/> value is greater than the second <see cref="Time"/> value, false otherwise.</returns>
        public static bool operator >(Time first, Time second) {
            return provider.OpGreaterThan(first.Value, second.Value);
        }

        /// <summary> Checks if the first <see cref="Time"/> value is greater than or equal to the second <see cref="Time"/> value.
        /// </summary>
        /// <param name="first">First <see cref="Time"/> value to be compared.</param>
        /// <param name="second">Second <see cref="Time"/> value to be compared.</param>
        /// <returns>True, if the first <see cref="Time"/> value is greater than or equal to the second <see cref="Time"/> value, false otherwise.</returns>
        public static bool operator >=(Time first, Time second) {
            return provider.OpGreaterThanOrEqual(first.Value, second.Value);
        }

        /// <summary> Sums two <see cref="Time"/> values.
        /// </summary>
        /// <remarks> It is the same as <see cref="Add(Time,Time)"/>.
        /// </remarks>
        /// <param name="first">First <see cref="Time"/> value to be summed.</param>
        /// <param name="second">Second <see cref="Time"/> value to be summed.</param>
        /// <returns>Sum value.</returns>
        public static Time operator +(Time first, Time second) {
            return Add(first, second);
        }

        /// <summary> Subtracts one <see cref="Time"/> value from another <see cref="Time"/> value.
        /// </summary>
        /// <remarks> It is the same as <see cref="Subtract(Time,Time)"/>.
        /// </remarks>
        /// <param name="first">First <see cref="Time"/> value to be subtracted from given by.</param>
        /// <param name="second">Second <see cref="Time"/> value to be subtracted from the minuend.</param>
        /// <returns>Difference.</returns>
        public static Time operator -(Time first, Time second) {
            return Subtract(first, second);
        }

        /// <summary> Multiplies the first <see cref="Time"/> value by the second <see cref="Time"/> value.
        /// </summary>
        /// <remarks> It is the same as <see cref="Multiply(Time,Time)"/>.
        /// </remarks>
        /// <param name="first">First <see cref="Time"/> value to be multiplied.</param>
        /// <param name="second">Second <see cref="Time"/> value that will the multiply the first <see cref="Time"/> value.</param>
        /// <returns>Product of the multiplying.</returns>
        public static Time operator *(Time first, Time second) {
            return Multiply(first, second);
        }

        /// <summary> Divides the first <see cref="Time"/> value by the second <see cref="Time"/> value.
        /// </summary>
        /// <remarks> It is the same as <see cref="Divide(Time,Time)"/>.
        /// </remarks>
        /// <param name="first">First <see cref="Time"/> value that will be divided.</param>
        /// <param name="second">Second <see cref="Time"/> value to divide the first <see cref="Time"/> value by.</param>
        /// <returns>Quotient.</returns>
        public static Time operator /(Time first, Time second) {
            return Divide(first, second);
        }

        /// <summary> Multiplies a <see cref="Time"/> value by a <see cref="Double"/> number.
        /// </summary>
        /// <remarks> It is the same as <see cref="Multiply(Time,Double)"/>.
        /// </remarks>
        /// <param name="time"><see cref="Time"/> value to be multiplied.</param>
        /// <param name="multiplier">The multiplier by which the given <see cref="Time"/> value will be multiplied.</param>
        /// <returns>Product of the multiplying.</returns>
        public static Time operator *(Time time, Double multiplier) {
            return Multiply(time, multiplier);
        }

        /// <summary> Multiplies a <see cref="Time"/> value by a <see cref="Double"/> number.
        /// </summary>
        /// <remarks> It is the same as <see cref="Multiply(Double,Time)"/>.
        /// </remarks>
        /// <param name="multiplier">The multiplier by which the given <see cref="Time"/> value will be multiplied.</param>
        /// <param name="time"><see cref="Time"/> value to be multiplied.</param>
        /// <returns>Product of the multiplying.</returns>
        public static Time operator *(Double multiplier, Time time) {
            return Multiply(multiplier, time);
        }

        /// <summary> Divides a <see cref="Time"/> value by a <see cref="Double"/> number.
        /// </summary>
        /// <remarks> It is the same as <see cref="Divide(Time,Double)"/>.
        /// </remarks>
        /// <param name="time"><see cref="Time"/> value to be divided.</param>
        /// <param name="divisor">The divisor by which the given <see cref="Time"/> value will be divided.</param>
        /// <returns>Quotient.</returns>
        public static Time operator /(Time time, Double divisor) {
            return Divide(time, divisor);
        }

        /// <summary> Explicitly converts the <see cref="Time"/> value to a <see cref="TimeSpan"/> value.
        /// </summary>
        /// <returns>An explicitly converted <see cref="TimeSpan"/> value.</returns>
        public TimeSpan ToTimeSpan() {
            // this code assumes that this time is less than one day
            Contract.Requires(Value < 86400 || IsUnknown);

            // 1 second = 1000 milliseconds, 86400000 milliseconds = 1 day = 24 hours = 1440 minutes = 86400 seconds
            int milliseconds = (int)Math.Floor(provider.Get(Value, TimeMeasures.Millisecond));
            // Days, hours, minutes and seconds are passed as 0, and the whole length goes in as
            // milliseconds, which TimeSpan normalizes. For example, 1.5 s gives 1500 ms and
            // 00:00:01.5000000. Floor drops fractions, so 2.7 ms gives 2 ms. One day is 86,400,000
            // ms, which fits in an int.
            return new TimeSpan(0, 0, 0, 0, milliseconds);
        }

        /// <summary> Returns the hash code for this value.
        /// </summary>
        /// <returns>Hash code for this <see cref="Time"/> value.</returns>
        public override int GetHashCode() {
            return provider.GetHashCode(Value);
        }

        /// <summary> Returns a <see cref="String"/> that represents this value.
        /// </summary>
        /// <returns>A <see cref="String"/> that represents this value.</returns>
        public override String ToString() {
            // A null format and a null format provider leave formatting choices to the provider.
            return provider.ToString(Value, null, null);
        }

        /// <summary> The value determines whether this <see cref="Time"/> value is unknown.
        /// </summary>
        /// <value> True, if this <see cref="Time"/> value is unknown, false otherwise.</value>
        public Boolean IsUnknown {
            get {
                // Because this reads Value, a default(Time) is judged on provider.Unknown rather
                // than on its raw default.
                return provider.IsUnknown(Value);
            }
        }

        /// <summary> Converts this <see cref="Time"/> value to another <see cref="Time"/> value expressed in the specified <paramref name="measure"/>.
        /// </summary>
        /// <param name="measure"> Measure of required <see cref="Time"/> value.</param>
        /// <returns>Converted <see cref="Time"/> value expressed in the specified <paramref name="measure"/>.</returns>
        [Pure]
        public Double Get(ITimeMeasure measure) {
            return provider.Get(Value, measure);
        }

        /// <summary> Checks if other <see cref="Time"/> value is equal to this <see cref="Time"/> value.
        /// </summary>
        /// <param name="other"> Other <see cref="Time"/> value to be compared with this <see cref="Time"/> value.</param>
        /// <returns>True, if the other <see cref="Time"/> value is equal to this <see cref="Time"/> value, false otherwise.</returns>
        [Pure]
        public bool Equals(Time other) {
            // The instance Equals uses provider.Equals, whereas the static Equals and == use
            // provider.OpEquality. GetHashCode is built from the same provider and must agree with
            // these.
            return provider.Equals(Value, other.Value);
        }

        /// <summary> Compares this <see cref="Time"/> value to another <see cref="Time"/> value and returns compared integer.
        /// </summary>
        /// <param name="other"> Other <see cref="Time"/> value to be compared with this <see cref="Time"/> value.</param>
        /// <returns>1, if this <see cref="Time"/> value is greater than the other <see cref="Time"/> value, 0 if this <see cref="Time"/> value is equal to the other <see cref="Time"/> value, otherwise -1.</returns>
        [Pure]
        public int CompareTo(Time other) {
            return provider.CompareTo(Value, other.Value);
        }

        /// <summary> Checks if <see cref="Object"/> value is equal to this <see cref="Time"/> value.
        /// </summary>
        /// <param name="obj"> <see cref="Object"/> value to be compared with this <see cref="Time"/> value.</param>
        /// <returns>True, if the <see cref="Object"/> value is equal to this <see cref="Time"/> value, false otherwise.</returns>
        public override bool Equals(Object obj) {
            if(!(obj is Time)) {
                // Null and objects of other types are never equal; a boxed Time is unboxed and
                // compared by value.
                return false;
            }

            return Equals((Time)obj);
        }

        /// <summary> Compares this <see cref="Time"/> value to an <see cref="Object"/> value and returns compared integer.
        /// </summary>
        /// <param name="obj"> <see cref="Object"/> value to be compared with this <see cref="Time"/> value.</param>
        /// <returns>1, if this <see cref="Time"/> value is greater than the <see cref="Object"/> value, 0 if this <see cref="Time"/> value is equal to the <see cref="Object"/> value, otherwise -1.</returns>
        public int CompareTo(Object obj) {
            if(!(obj is Time)) {
                // Null and any non-Time object sort before this value, so the result is 1.
                return 1;
            }

            return CompareTo((Time)obj);
        }

        /// <summary> Returns a formatted <see cref="String"/> that represents this value.
        /// </summary>
        /// <param name="format">A code that indicates which format to use.</param>
        /// <returns>A <see cref="String"/> that represents this value.</returns>
        public String ToString(String format) {
            return provider.ToString(Value, format, null);
        }

        /// <summary> Returns a <see cref="String"/> that represents this value.
        /// </summary>
        /// <param name="formatProvider">An object that supplies format information about this value.</param>
        /// <returns>A <see cref="String"/> that represents this value.</returns>
        public String ToString(IFormatProvider formatProvider) {
            return provider.ToString(Value, null, formatProvider);
        }

        /// <summary> Returns a formatted <see cref="String"/> that represents this value.
        /// </summary>
        /// <param name="format">A code that indicates which format to use.</param>
        /// <param name="formatProvider">An object that supplies format information about this value.</param>
        /// <returns>A <see cref="String"/> that represents this value.</returns>
        public String ToString(String format, IFormatProvider formatProvider) {
            return provider.ToString(Value, format, formatProvider);
        }

        /// <summary> Checks if two <see cref="Time"/> values are equal.
        /// </summary>
        /// <param name="first">First <see cref="Time"/> value to be compared.</param>
        /// <param name="second">Second <see cref="Time"/> value to be compared.</param>
        /// <returns>True, if <see cref="Time"/> values are equal, false otherwise.</returns>
        [Pure]
        public static bool Equals(Time first, Time second) {
            return provider.OpEquality(first.Value, second.Value);
        }

        /// <summary> Compares the first <see cref="Time"/> value to the second <see cref="Time"/> value and returns compared integer.
        /// </summary>
        /// <param name="first">First <see cref="Time"/> value to be compared.</param>
        /// <param name="second">Second <see cref="Time"/> value to be compared.</param>
        /// <returns>1, if the first <see cref="Time"/> value is greater than the second <see cref="Time"/> value, 0 if the first <see cref="Time"/> value is equal to the second <see cref="Time"/> value, otherwise -1.</returns>
        [Pure]
        public static int Compare(Time first, Time second) {
            return provider.CompareTo(first.Value, second.Value);
        }

        /// <summary> Sums two <see cref="Time"/> values.
        /// </summary>
        /// <param name="first">First <see cref="Time"/> value to be summed.</param>
        /// <param name="second">Second <see cref="Time"/> value to be summed.</param>
        /// <returns>Sum value.</returns>
        [Pure]
        public static Time Add(Time first, Time second) {
            // The private constructor wraps the provider's result without the ValueIsValid check
            // that the public constructor applies. Results of Add, Subtract, Multiply and Divide
            // are kept exactly as the provider returns them.
            return new Time(provider.OpAddition(first.Value, second.Value));
        }

        /// <summary> Subtracts one <see cref="Time"/> value from another <see cref="Time"/> value.
        /// </summary>
        /// <param name="first">First <see cref="Time"/> value to be subtracted from given by.</param>
        /// <param name="second">Second <see cref="Time"/> value to be subtracted from the minuend.</param>
        /// <returns>Difference.</returns>
        [Pure]
        public static Time Subtract(Time first, Time second) {
            return new Time(provider.OpSubtraction(first.Value, second.Value));
        }

        /// <summary> Multiplies the first <see cref="Time"/> value by the second <see cref="Time"/> value.
        /// </summary>
        /// <param name="first">First <see cref="Time"/> value to be multiplied.</param>
        /// <param name="second">Second <see cref="Time"/> value that will the multiply the first <see cref="Time"/> value.</param>
        /// <returns>Product of the multiplying.</returns>
        [Pure]
        public static Time Multiply(Time first, Time second) {
            return new Time(provider.OpMultiply(first.Value, second.Value));
        }

        /// <summary> Divides the first <see cref="Time"/> value by the second <see cref="Time"/> value.
        /// </summary>
        /// <param name="first">First <see cref="Time"/> value that will be divided.</param>
        /// <param name="second">Second <see cref="Time"/> value to divide the first <see cref="Time"/> value by.</param>
        /// <returns>Quotient.</returns>
        [Pure]
        public static Time Divide(Time first, Time second) {
            return new Time(provider.OpDivision(first.Value, second.Value));
        }

        /// <summary> Multiplies a <see cref="Time"/> value by a <see cref="Double"/> number.
        /// </summary>
        /// <param name="time"><see cref="Time"/> value to be multiplied.</param>
        /// <param name="multiplier">The multiplier by which the given <see cref="Time"/> value will be multiplied.</param>
        /// <returns>Product of the multiplying.</returns>
        [Pure]
        public static Time Multiply(Time time, Double multiplier) {
            // The multiplier must be strictly positive, so zero and negative factors are rejected.
            // This keeps known results consistent with the non-negative rule.
            if(multiplier <= 0) {
                throw new ArgumentOutOfRangeException("multiplier", multiplier, Resources.Exception_ArgumentIsNotPositive);
            }

            return new Time(provider.OpMultiply(time.Value, multiplier));
        }

        /// <summary> Multiplies a <see cref="Time"/> value by a <see cref="Double"/> number.
        /// </summary>
        /// <param name="multiplier">The multiplier by which the given <see cref="Time"/> value will be multiplied.</param>
        /// <param name="time"><see cref="Time"/> value to be multiplied.</param>
        /// <returns>Product of the multiplying.</returns>
        [Pure]
        public static Time Multiply(Double multiplier, Time time) {
            // This form has the scalar first and forwards the same provider call as Multiply(Time,
            // Double), so both argument orders give the same result.
            if(multiplier <= 0) {
                throw new ArgumentOutOfRangeException("multiplier", multiplier, Resources.Exception_ArgumentIsNotPositive);
            }

            return new Time(provider.OpMultiply(time.Value, multiplier));
        }

        /// <summary> Divides a <see cref="Time"/> value by a <see cref="Double"/> number.
        /// </summary>
        /// <param name="time"><see cref="Time"/> value to be divided.</param>
        /// <param name="divisor">The divisor by which the given <see cref="Time"/> value will be divided.</param>
        /// <returns>Quotient.</returns>
        [Pure]
        public static Time Divide(Time time, Double divisor) {
            // Zero is rejected here, before any division is attempted, as are negative divisors.
            if(divisor <= 0) {
                throw new ArgumentOutOfRangeException("divisor", divisor, Resources.Exception_ArgumentIsNotPositive);
            }

            return new Time(provider.OpDivision(time.Value, divisor));
        }

        /// <summary> Checks in the <paramref name="measureValue"/> is valid for a <see cref="Time"/> measure.
        /// </summary>
        /// <param name="measureValue">The value to be checked.</param>
        /// <returns>True if the <paramref name="measureValue"/> is valid for a <see cref="Time"/> measure, false otherwise.</returns>
        [Pure]
        public static bool ValueIsValid(Double measureValue) {
            return provider.ValueIsValid(measureValue);
        }

        /// <summary> Defines a <see cref="Time"/> value in seconds time unit.
        /// </summary>
        /// <param name="measureValue">The <see cref="Time"/> measure value.</param>
        /// <returns>The <see cref="Time"/> value in seconds.</returns>
        public static Time DefineInSeconds(Double measureValue) {
            // The check is made here against the named unit, and the constructor repeats the same
            // check.
            if(!TimeMeasures.Second.ValueIsValid(measureValue)) {
                throw new ArgumentException("measureValue");
            }

            return new Time(measureValue, TimeMeasures.Second);
        }

        /// <summary> Defines a <see cref="Time"/> value in milliseconds time unit.
        /// </summary>
        /// <param name="measureValue">The <see cref="Time"/> measure value.</param>
        /// <returns>The <see cref="Time"/> value in milliseconds.</returns>
        public static Time DefineInMilliseconds(Double measureValue) {
            if(!TimeMeasures.Millisecond.ValueIsValid(measureValue)) {
                throw new ArgumentException("measureValue");
            }

            return new Time(measureValue, TimeMeasures.Millisecond);
        }

        /// <summary> Defines a <see cref="Time"/> value in minutes time unit.
        /// </summary>
        /// <param name="measureValue">The <see cref="Time"/> measure value.</param>
        /// <returns>The <see cref="Time"/> value in minutes.</returns>
        public static Time DefineInMinutes(Double measureValue) {
            if(!TimeMeasures.Minute.ValueIsValid(measureValue)) {
                throw new ArgumentException("measureValue");
            }

            return new Time(measureValue, TimeMeasures.Minute);
        }

        /// <summary> Defines a <see cref="Time"/> value in hours time unit.
        /// </summary>
        /// <param name="measureValue">The <see cref="Time"/> measure value.</param>
        /// <returns>The <see cref="Time"/> value in hours.</returns>
        public static Time DefineInHours(Double measureValue) {
            if(!TimeMeasures.Hour.ValueIsValid(measureValue)) {
                throw new ArgumentException("measureValue");
            }

            return new Time(measureValue, TimeMeasures.Hour);
        }

        /// <summary> Converts a <see cref="TimeSpan"/> value to a <see cref="Time"/> value.
        /// </summary>
        /// <param name="timeSpan">Value that will be implicitly converted to a <see cref="Time"/> value.</param>
        /// <returns>A <see cref="Time"/> value.</returns>
        [Pure]
        public static Time FromTimeSpan(TimeSpan timeSpan) { // assumed that, the time is at least less than one day
            // The span may be at most one day in either direction, measured in absolute seconds.
            Contract.Requires(Math.Abs(timeSpan.TotalSeconds) <= 86400);

            // A zero span maps to Unknown, which matches UnknownValue being 0. No zero-valued
            // known Time is ever produced here.
            if(timeSpan.TotalMilliseconds == 0) {
                return Unknown;
            }
            // The first nonzero component, from milliseconds down to minutes, picks the unit;
            // otherwise hours are used. For example, 1 min 30 s has Milliseconds 0 and Seconds 30,
            // so it becomes DefineInSeconds(90). Exactly 2 h has no smaller component and becomes
            // DefineInHours(2).
            if(timeSpan.Milliseconds > 0) {
                return DefineInMilliseconds(timeSpan.TotalMilliseconds);
            }
            if(timeSpan.Seconds > 0) {
                return DefineInSeconds(timeSpan.TotalSeconds);
            }
            if(timeSpan.Minutes > 0) {
                return DefineInMinutes(timeSpan.TotalMinutes);
            }

            return DefineInHours(timeSpan.TotalHours);
        }

        /// <summary> Represents the representation string of unknown <see cref="Time"/> value.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "As a representation of a default value is read-only static.")]
        public static readonly String UnknownString = provider.UnknownString;

        /// <summary> Represents the unknown <see cref="Time"/> value.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "As a representation of a default value is read-only static.")]
        public static readonly Time Unknown = new Time(provider.Unknown);

        /// <summary> Represents the smallest positive <see cref="Time"/> value that is greater than zero.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "As a representation of a default value is read-only static.")]
        public static readonly Time Epsilon = new Time(provider.Epsilon);
    }
}
