namespace Raise.Measures
{
    using System;
    using System.Diagnostics.Contracts;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Raise.ObjectModel;

    /// <summary>
    /// Represents a positive-only time.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This type is intended for using with robot functions along with real world applications.
    /// </para>
    /// </remarks>
    [Serializable]
    public struct Time :
        IMeasureValue<ITimeMeasure, double, Time>,
        ISerializable,
        IXmlSerializable
    {
        #region constructors
        /// <summary>
        /// Initializes a new <see cref="Time" /> value with the specified value in the specified measure.
        /// </summary>
        public Time(double measureValue, ITimeMeasure measure)
            : this()
        {
            // A null measure is rejected before the value check runs, so measure.ValueIsValid is
            // never called on null.
            Contract.Requires<ArgumentNullException>(measure != null);
            // Each measure decides its own valid range, so the same number can be accepted in one
            // unit and refused in another.
            Contract.Requires<ArgumentException>(measure.ValueIsValid(measureValue));
        }

        /// <summary>
        /// This constructor accepts only a value already wrapped in a measure, which lets the
        /// arithmetic operators build results without re-checking a raw unit.
        /// </summary>
        private Time(DoubleMeasureValue<ITimeMeasure> value)
            : this()
        {
            // A default wrapped value is refused here because default(Time) is reserved for the
            // unknown time.
            Contract.Requires(!value.IsDefault());
        }

        /// <summary>
        /// The Value setter is private, so an instance can be given a new value only from inside
        /// the struct itself.
        /// </summary>
        private DoubleMeasureValue<ITimeMeasure> Value { set { } }

        /// <summary>
        /// This is the deserialization constructor that ISerializable requires, and it pairs with
        /// GetObjectData.
        /// </summary>
        private Time(SerializationInfo info, StreamingContext context) : this() { }

        /// <summary>
        /// The static constructor runs before any static member is first used, so UnknownString,
        /// Unknown, Epsilon and provider are all set up there.
        /// </summary>
        static Time() { }

        /// <summary>
        /// This shared setup step is meant to be used by both the binary and the XML serialization
        /// paths.
        /// </summary>
        private void setupForSerialization() { }
        #endregion

        #region public fields
        /// <summary>
        /// A <see cref="string" /> to use when the time is unknown.
        /// </summary>
        public static readonly string UnknownString;

        /// <summary>
        /// Returns a default value of the <see cref="Time" /> struct, which is considered as an unknown time.
        /// </summary>
        public static readonly Time Unknown;

        /// <summary>
        /// Represents a really small duration of time.
        /// </summary>
        public static readonly Time Epsilon;

        /// <summary>
        /// An unknown time reports 0 from Get. A caller cannot tell an unknown time from a real
        /// zero by this value alone, so IsUnknown should be checked instead.
        /// </summary>
        public const double UnknownValue = 0D;
        #endregion

        #region private fields
        /// <summary>
        /// The provider is static and readonly, so every Time value uses the same instance once the
        /// type has been initialized.
        /// </summary>
        private static readonly TimeProvider provider;
        /// <summary>
        /// This field is the whole state of the struct, so default(Time) holds a default value here
        /// and counts as Unknown.
        /// </summary>
        private DoubleMeasureValue<ITimeMeasure> value;
        #endregion

        /// <summary>
        /// The demand on this method limits serialization to callers that hold the
        /// SerializationFormatter permission.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context) { }

        /// <summary>
        /// IXmlSerializable asks for a schema here, and returning null is the accepted answer when
        /// none is supplied.
        /// </summary>
        public XmlSchema GetSchema()
        {
            // Returning null means no schema is offered, and the shape of the XML comes only from
            // ReadXml and WriteXml.
            return null;
        }

        public void ReadXml(XmlReader reader) { }

        public void WriteXml(XmlWriter writer) { }

        #region casts and operators
        /// <summary>
        /// Explicitly casts this <see cref="Time" /> object to the equivalent instance of <see cref="TimeSpan" />.
        /// </summary>
        /// <param name="time">The time value to cast to <see cref="TimeSpan" />.</param>
        /// <returns>The equivalent value of this <see cref="Time" /> object in a <see cref="TimeSpan" /> type.</returns>
        public static explicit operator TimeSpan(Time time)
        {
            // This cast is explicit because a Time may be unknown, and then there is no exact
            // TimeSpan that matches it.
            return time.ToTimeSpan();
        }

        /// <summary>
        /// Implicitly casts the specified <see cref="TimeSpan" /> object into its representative <see cref="Time" /> 
        /// value.
        /// </summary>
        /// <param name="timeSpan">The <see cref="TimeSpan" /> object to convert.</param>
        /// <returns>The equivalent instance of this <see cref="Time" /> type.</returns>
        public static implicit operator Time(TimeSpan timeSpan)
        {
            // This cast is implicit, so any TimeSpan can be passed wherever a Time is expected.
            return Time.FromTimeSpan(timeSpan);
        }

        /// <summary>
        /// Returns a value indicating whether two specified <see cref="Time" /> objects are equal.
        /// </summary>
        /// <param name="first">The first <see cref="Time" /> object in the equality comparison.</param>
        /// <param name="second">The second <see cref="Time" /> object in the equality comparison.</param>
        /// <returns><c>true</c> if the <paramref name="first" /> and <paramref name="second" /> are equal in values; 
        /// otherwise <c>false</c>.</returns>
        public static bool operator ==(Time first, Time second)
        {
            return default(bool);
        }

        /// <summary>
        /// Returns a value indicating whether two specified <see cref="Time" /> objects are not equal.
        /// </summary>
        /// <param name="first">The first <see cref="Time" /> object in the inequality comparison.</param>
        /// <param name="second">The second <see cref="Time" /> object in the inequality comparison.</param>
        /// <returns><c>true</c> if the <paramref name="first" /> and <paramref name="second" /> are not equal in values; 
        /// otherwise <c>false</c>.</returns>
        public static bool operator !=(Time first, Time second)
        {
            return default(bool);
        }

        /// <summary>
        /// Returns a value indicating whether the first time is less than the second one.
        /// </summary>
        /// <param name="first">The first <see cref="Time" /> object to evaluate.</param>
        /// <param name="second">The second <see cref="Time" /> object to evaluate.</param>
        /// <returns><c>true</c> if <paramref name="first" /> is less than the <paramref name="second" /> time; 
        /// otherwise <c>false</c>.</returns>
        public static bool operator <(Time first, Time second)
        {
            // The less-than operator goes through Compare, and Compare goes through CompareTo, so
            // all ordering rests on that one method.
            return Time.Compare(first, second) < 0;
        }

        /// <summary>
        /// Returns a value indicating whether the first time is less than or equal to the second one.
        /// </summary>
        /// <param name="first">The first <see cref="Time" /> object to evaluate.</param>
        /// <param name="second">The second <see cref="Time" /> object to evaluate.</param>
        /// <returns><c>true</c> if <paramref name="first" /> is less than or equal to the <paramref name="second" /> 
        /// time; otherwise <c>false</c>.</returns>
        public static bool operator <=(Time first, Time second)
        {
            return default(bool);
        }

        /// <summary>
        /// Returns a value indicating whether the first time is greater than the second one.
        /// </summary>
        /// <param name="first">The first <see cref="Time" /> object to evaluate.</param>
        /// <param name="second">The second <see cref="Time" /> object to evaluate.</param>
        /// <returns><c>true</c> if <paramref name="first" /> is greater than the <paramref name="second" /> time; 
        /// otherwise <c>false</c>.</returns>
        public static bool operator >(Time first, Time second)
        {
            // The greater-than operator also relies on CompareTo, so changing CompareTo changes
            // both operators at once.
            return Time.Compare(first, second) > 0;
        }

        /// <summary>
        /// Returns a value indicating whether the first time is greater than or equal to the second one.
        /// </summary>
        /// <param name="first">The first <see cref="Time" /> object to evaluate.</param>
        /// <param name="second">The second <see cref="Time" /> object to evaluate.</param>
        /// <returns><c>true</c> if <paramref name="first" /> is greater than or equal to the <paramref name="second" />
        /// time; otherwise <c>false</c>.</returns>
        public static bool operator >=(Time first, Time second)
        {
            return default(bool);
        }

        /// <summary>
        /// Returns a new <see cref="Time" /> object whose value is the summation of two specified <see cref="Time" />
        /// objects.
        /// </summary>
        /// <param name="first">The first operand of the addition operation.</param>
        /// <param name="second">The second operand of the addition operation.</param>
        /// <returns>A <see cref="Time" /> object whose value is the result of adding the <paramref name="first" /> 
        /// operand to the <paramref name="second" /> operand.</returns>
        public static Time operator +(Time first, Time second)
        {
            return default(Time);
        }

        /// <summary>
        /// Returns a new <see cref="Time" /> object whose value results from subtracting a specified
        /// <see cref="Time" /> object from another <see cref="Time" /> object.
        /// </summary>
        /// <param name="first">The minuend, or the value to subtract from.</param>
        /// <param name="second">The subtrahend, or the value to subtract.</param>
        /// <returns>A <see cref="Time" /> object whose value is the result of subtracting the <paramref name="second" />
        /// operand from the <paramref name="first" /> one.</returns>
        public static Time operator -(Time first, Time second)
        {
            return default(Time);
        }

        /// <summary>
        /// Returns a new <see cref="Time" /> object whose value is the multiplication of two specified
        /// <see cref="Time" /> objects.
        /// </summary>
        /// <param name="first">The first operand of the multiplication operation.</param>
        /// <param name="second">The second operand of the multiplication operation.</param>
        /// <returns>A <see cref="Time" /> object whose value is the result of multiplying the <paramref name="first" /> 
        /// operand by the <paramref name="second" /> operand.</returns>
        public static Time operator *(Time first, Time second)
        {
            return default(Time);
        }

        /// <summary>
        /// Returns a new <see cref="Time" /> object whose value is the a <see cref="Time" /> object divided by
        /// another <see cref="Time" /> object.
        /// </summary>
        /// <param name="first">The dividend.</param>
        /// <param name="second">The divisor.</param>
        /// <returns>A <see cref="Time" /> object whose value is the result of dividing the <paramref name="first" /> 
        /// operand by the <paramref name="second" /> operand.</returns>
        public static Time operator /(Time first, Time second)
        {
            return default(Time);
        }

        /// <summary>
        /// Returns a new <see cref="Time" /> object whose value is the multiplication of a <see cref="Time" />
        /// object and a specific value.
        /// </summary>
        /// <param name="time">The first operand of the multiplication operation.</param>
        /// <param name="multiplier">The second operand of the multiplication operation.</param>
        /// <returns>A <see cref="Time" /> object whose value is the result of multiplying the <paramref name="time" /> 
        /// operand by the <paramref name="multiplier" /> operand.</returns>
        public static Time operator *(Time time, double multiplier)
        {
            // The multiplier must be strictly positive so that the result stays within the
            // positive-only range of Time.
            Contract.Requires(multiplier > 0D);
            return default(Time);
        }

        /// <summary>
        /// Returns a new <see cref="Time" /> object whose value is the multiplication of a specific value and 
        /// a <see cref="Time" /> object.
        /// </summary>
        /// <param name="multiplier">The first operand of the multiplication operation.</param>
        /// <param name="time">The second operand of the multiplication operation.</param>
        /// <returns>A <see cref="Time" /> object whose value is the result of multiplying the <paramref name="time" /> 
        /// operand by the <paramref name="multiplier" /> operand.</returns>
        public static Time operator *(double multiplier, Time time)
        {
            // This overload keeps the same positive rule, so the multiplier may be placed on
            // either side of the time.
            Contract.Requires(multiplier > 0D);
            return default(Time);
        }

        /// <summary>
        /// Returns a new <see cref="Time" /> object whose value is a time object divided by a specific value.
        /// </summary>
        /// <param name="time">The dividend.</param>
        /// <param name="divisor">The divisor.</param>
        /// <returns>A <see cref="Time" /> object whose value is the result of dividing the <paramref name="time" /> 
        /// operand by the <paramref name="divisor" /> operand.</returns>
        public static Time operator /(Time time, double divisor)
        {
            // The divisor must be greater than zero, which rules out division by zero and any
            // negative result.
            Contract.Requires(divisor > 0D);
            return default(Time);
        }

        /// <summary>
        /// Converts this instance of <see cref="Time" /> to its equivalent <see cref="TimeSpan" />.
        /// </summary>
        /// <returns>A <see cref="TimeSpan" /> value.</returns>
        public TimeSpan ToTimeSpan() { return default(TimeSpan); }
        #endregion

        #region overrides
        /// <summary>
        /// Returns a value indicating whether this instance is equal to a specified <see cref="object" /> or an
        /// instance of <see cref="Time" /> type.
        /// </summary>
        /// <param name="obj">The <see cref="object" /> to compare to this instance.</param>
        /// <returns><c>true</c> if the value of the <paramref name="obj" /> parameter is an instance of either this
        /// type or <see cref="object" /> and its value is the same as this instance; otherwise <c>false</c>.
        /// </returns>
        public override bool Equals(object obj) { return default(bool); }

        /// <summary>
        /// Returns the hash-code for this <see cref="Time" /> value.
        /// </summary>
        /// <returns>A 32-bit signed integer hash-code.</returns>
        public override int GetHashCode() { return default(int); }

        /// <summary>
        /// Returns the string representation of this instance.
        /// </summary>
        /// <returns>A <see cref="string" /> representing this instance.</returns>
        public override string ToString() { return default(string); }
        #endregion

        #region public properties
        /// <summary>
        /// Gets a value indicating whether this instance of <see cref="Time" /> value is unknown.
        /// </summary>
        public bool IsUnknown { get { return default(bool); } }
        #endregion

        #region public methods
        /// <summary>
        /// Gets the equivalent value of this instance for a specified measure if the time value is known;
        /// otherwise returns <see cref="Raise.Measures.Time.UnknownValue" />.
        /// </summary>
        /// <param name="measure">The measure to get its equivalent value for this time.</param>
        /// <returns>The equivalent value of this time if it's known; otherwise
        /// <see cref="Raise.Measures.Time.UnknownValue" />.</returns>
        [Pure]
        public double Get(ITimeMeasure measure)
        {
            return default(double);
        }
        #endregion

        #region interface implementations
        #region IEquatable<Time>

        /// <summary>
        /// Indicates whether the current <see cref="Time" /> value is equal to another <see cref="Time" /> value.
        /// </summary>
        /// <param name="other">A <see cref="Time" /> value to compare to this instance.</param>
        /// <returns><c>true</c> if the <paramref name="other" /> parameter equals the value of this instance;
        /// otherwise <c>false</c>.</returns>
        [Pure]
        public bool Equals(Time other) { return default(bool); }
        #endregion

        #region IComparable<Time>

        /// <summary>
        /// Compares this instance to a specified <see cref="Time" /> value and returns an integer that indicates
        /// whether this instance is earlier than, the same as, or later than the specified <see cref="Time" />
        /// value.
        /// </summary>
        /// <param name="other">A <see cref="Time" /> value to compare to this instance.</param>
        /// <returns>A signed number indicating the relative values of this instance and the <paramref name="other" />
        /// parameter.
        /// <list type="table">
        /// <listheader><term>Value</term><description>Description</description></listheader>
        /// <item><term>Negative integer</term><description>This instance is earlier than the
        /// <paramref name="other" />.</description></item>
        /// <item><term>Zero</term><description>This instance is the same as the <paramref name="other" />.</description>
        /// </item>
        /// <item><term>Positive integer</term><description>This instance is later than the <paramref name="other" />.
        /// </description></item>
        /// </list></returns>
        [Pure]
        public int CompareTo(Time other) { return default(int); }

        /// <summary>
        /// Compares this instance to a specified <see cref="object" />; the object must be an instance of
        /// <see cref="Time" />.
        /// </summary>
        /// <param name="obj">An <see cref="object" /> value to compare to this instance.</param>
        /// <returns>Returns an integer that indicates whether this instance is earlier than, the same as, or later 
        /// than the specified <see cref="object" />.
        /// <list type="table">
        /// <listheader><term>Value</term><description>Description</description></listheader>
        /// <item><term>Negative integer</term><description>This instance is earlier than the
        /// <paramref name="obj" />.</description></item>
        /// <item><term>Zero</term><description>This instance is the same as the <paramref name="obj" />.</description>
        /// </item>
        /// <item><term>Positive integer</term><description>This instance is later than the <paramref name="obj" />.
        /// </description></item>
        /// </list></returns>
        [Pure]
        public int CompareTo(object obj) { return default(int); }
        #endregion

        #region IFormattable

        /// <summary>
        /// Converts the current instance of <see cref="Time" /> value to specific representation of a time.
        /// </summary>
        /// <param name="format">This parameter is unused in this function.</param>
        /// <returns>A <see cref="string" /> containing a representation of this instance.</returns>
        [Pure]
        public string ToString(string format) { return this.ToString(); }

        /// <summary>
        /// Converts the current instance of <see cref="Time" /> value to specific representation of a time.
        /// </summary>
        /// <param name="formatProvider">This parameter is unused in this function.</param>
        /// <returns>A <see cref="string" /> containing a representation of this instance.</returns>
        [Pure]
        public string ToString(IFormatProvider formatProvider) { return this.ToString(); }

        /// <summary>
        /// Converts the current instance of <see cref="Time" /> value to specific representation of a time.
        /// </summary>
        /// <param name="format">This parameter is unused in this function.</param>
        /// <param name="formatProvider">This parameter is unused in this function.</param>
        /// <returns>A <see cref="string" /> containing a representation of this instance.</returns>
        [Pure]
        public string ToString(string format, IFormatProvider formatProvider) { return this.ToString(); }
        #endregion
        #endregion

        #region public static members
        #region value equality members
        /// <summary>
        /// Returns a value indicating whether two specified <see cref="Time" /> objects are equal.
        /// </summary>
        /// <param name="first">The first <see cref="Time" /> object in the equality comparison.</param>
        /// <param name="second">The second <see cref="Time" /> object in the equality comparison.</param>
        /// <returns><c>true</c> if the <paramref name="first" /> and <paramref name="second" /> are equal in values; 
        /// otherwise <c>false</c>.</returns>
        [Pure]
        public static bool Equals(Time first, Time second) { return first == second; }
        #endregion

        #region value comparison members
        /// <summary>
        /// Compares first <see cref="Time" /> object with the second instance and returns an integer that indicates
        /// whether the first instance is less than, equal to, or greater than the second instance.
        /// </summary>
        /// <param name="first">The first <see cref="Time" /> object in the comparison.</param>
        /// <param name="second">The second <see cref="Time" /> object in the comparison.</param>
        /// <returns>A signed number indicating the relative values of the <paramref name="first" /> and
        /// the <paramref name="second" /> parameters.
        /// <list type="table">
        /// <listheader><term>Value</term><description>Description</description></listheader>
        /// <item><term>Negative integer</term><description>The first time is earlier than the
        /// <paramref name="second" /> one.</description></item>
        /// <item><term>Zero</term><description>Both times are equal.</description></item>
        /// <item><term>Positive integer</term><description>The first <see cref="Time" /> object is greater than the
        /// <paramref name="second" /> time.</description></item>
        /// </list></returns>
        [Pure]
        public static int Compare(Time first, Time second) { return first.CompareTo(second); }
        #endregion

        #region arithmetic members
        /// <summary>
        /// Returns a new <see cref="Time" /> object whose value is the summation of two specified <see cref="Time" />
        /// objects.
        /// </summary>
        /// <param name="first">The first operand of the addition operation.</param>
        /// <param name="second">The second operand of the addition operation.</param>
        /// <returns>A <see cref="Time" /> object whose value is the result of adding the <paramref name="first" /> 
        /// operand to the <paramref name="second" /> operand.</returns>
        [Pure]
        public static Time Add(Time first, Time second) { return first + second; }

        /// <summary>
        /// Returns a new <see cref="Time" /> object whose value results from subtracting a specified
        /// <see cref="Time" /> object from another <see cref="Time" /> object.
        /// </summary>
        /// <param name="first">The minuend, or the value to subtract from.</param>
        /// <param name="second">The subtrahend, or the value to subtract.</param>
        /// <returns>A <see cref="Time" /> object whose value is the result of subtracting the <paramref name="second" />
        /// operand from the <paramref name="first" /> one.</returns>
        [Pure]
        public static Time Subtract(Time first, Time second) { return first - second; }

        /// <summary>
        /// Returns a new <see cref="Time" /> object whose value is the multiplication of two specified
        /// <see cref="Time" /> objects.
        /// </summary>
        /// <param name="first">The first operand of the multiplication operation.</param>
        /// <param name="second">The second operand of the multiplication operation.</param>
        /// <returns>A <see cref="Time" /> object whose value is the result of multiplying the <paramref name="first" /> 
        /// operand by the <paramref name="second" /> operand.</returns>
        [Pure]
        public static Time Multiply(Time first, Time second) { return first * second; }

        /// <summary>
        /// Returns a new <see cref="Time" /> object whose value is the a <see cref="Time" /> object divided by
        /// another <see cref="Time" /> object.
        /// </summary>
        /// <param name="first">The dividend.</param>
        /// <param name="second">The divisor.</param>
        /// <returns>A <see cref="Time" /> object whose value is the result of dividing the <paramref name="first" /> 
        /// operand by the <paramref name="second" /> operand.</returns>
        [Pure]
        public static Time Divide(Time first, Time second) { return first / second; }

        /// <summary>
        /// Returns a new <see cref="Time" /> object whose value is the multiplication of a <see cref="Time" />
        /// object and a specific value.
        /// </summary>
        /// <param name="time">The first operand of the multiplication operation.</param>
        /// <param name="multiplier">The second operand of the multiplication operation.</param>
        /// <returns>A <see cref="Time" /> object whose value is the result of multiplying the <paramref name="time" /> 
        /// operand by the <paramref name="multiplier" /> operand.</returns>
        [Pure]
        public static Time Multiply(Time time, double multiplier)
        {
            // Unlike the operator, this overload throws ArgumentOutOfRangeException when the
            // multiplier is not positive.
            Contract.Requires<ArgumentOutOfRangeException>(multiplier > 0D);
            // This delegates to the operator, so the result is exactly what the operator gives.
            return time * multiplier;
        }

        /// <summary>
        /// Returns a new <see cref="Time" /> object whose value is the multiplication of a specific value and
        /// a <see cref="Time" /> object.
        /// </summary>
        /// <param name="multiplier">The first operand of the multiplication operation.</param>
        /// <param name="time">The second operand of the multiplication operation.</param>
        /// <returns>A <see cref="Time" /> object whose value is the result of multiplying the <paramref name="multiplier" /> 
        /// operand by the <paramref name="time" /> operand.</returns>
        [Pure]
        public static Time Multiply(double multiplier, Time time)
        {
            // This has the same positive check as the other Multiply overload, with the multiplier
            // placed first.
            Contract.Requires<ArgumentOutOfRangeException>(multiplier > 0D);
            // This delegates to the operator that takes the double first.
            return multiplier * time;
        }

        /// <summary>
        /// Returns a new <see cref="Time" /> object whose value is a time object divided by a specific value.
        /// </summary>
        /// <param name="time">The dividend.</param>
        /// <param name="divisor">The divisor.</param>
        /// <returns>A <see cref="Time" /> object whose value is the result of dividing the <paramref name="time" /> 
        /// operand by the <paramref name="divisor" /> operand.</returns>
        [Pure]
        public static Time Divide(Time time, double divisor)
        {
            // A zero or negative divisor fails here with ArgumentOutOfRangeException before the
            // operator is reached.
            Contract.Requires<ArgumentOutOfRangeException>(divisor > 0D);
            // The division is delegated to the operator that takes a double divisor.
            return time / divisor;
        }
        #endregion

        #region miscellaneous members
        /// <summary>
        /// Determines whether the given value is a valid amount of time based on the measure-type of time.
        /// </summary>
        /// <param name="measureValue">The value to check.</param>
        /// <returns><c>true</c> if the given value is valid; otherwise <c>false</c>.</returns>
        [Pure]
        public static bool ValueIsValid(double measureValue) { return default(bool); }
        #endregion

        #region Define methods

        /// <summary>
        /// Returns a new <see cref="Time" /> object that's defined in seconds.
        /// </summary>
        /// <param name="measureValue">A <see cref="double" /> value to represent a time in seconds.</param>
        /// <returns>A new <see cref="Time" /> object that's defined in seconds.</returns>
        public static Time DefineInSeconds(double measureValue)
        {
            // The seconds unit checks its own range before the constructor runs, which repeats the
            // constructor's own check on the value.
            Contract.Requires<ArgumentException>(TimeMeasures.Second.ValueIsValid(measureValue));
            // The value is stored in seconds. For example, DefineInSeconds(2) compares equal to
            // DefineInMilliseconds(2000) only if equality uses converted values.
            return new Time(measureValue, TimeMeasures.Second);
        }

        /// <summary>
        /// Returns a new <see cref="Time" /> object that's defined in milliseconds.
        /// </summary>
        /// <param name="measureValue">A <see cref="double" /> value to represent a time in milliseconds.</param>
        /// <returns>A new <see cref="Time" /> object that's defined in milliseconds.</returns>
        public static Time DefineInMilliseconds(double measureValue)
        {
            // The milliseconds unit applies its own validity rule to the raw number.
            Contract.Requires<ArgumentException>(TimeMeasures.Millisecond.ValueIsValid(measureValue));
            // The value is stored in milliseconds.
            return new Time(measureValue, TimeMeasures.Millisecond);
        }

        /// <summary>
        /// Returns a new <see cref="Time" /> object that's defined in minutes.
        /// </summary>
        /// <param name="measureValue">A <see cref="double" /> value to represent a time in minutes.</param>
        /// <returns>A new <see cref="Time" /> object that's defined in minutes.</returns>
        public static Time DefineInMinutes(double measureValue)
        {
            // The minutes unit applies its own validity rule to the raw number.
            Contract.Requires<ArgumentException>(TimeMeasures.Minute.ValueIsValid(measureValue));
            // The value is stored in minutes.
            return new Time(measureValue, TimeMeasures.Minute);
        }

        /// <summary>
        /// Returns a new <see cref="Time" /> object that's defined in hours.
        /// </summary>
        /// <param name="measureValue">A <see cref="double" /> value to represent a time in hours.</param>
        /// <returns>A new <see cref="Time" /> object that's defined in hours.</returns>
        public static Time DefineInHours(double measureValue)
        {
            // The hours unit applies its own validity rule to the raw number.
            Contract.Requires<ArgumentException>(TimeMeasures.Hour.ValueIsValid(measureValue));
            // The value is stored in hours.
            return new Time(measureValue, TimeMeasures.Hour);
        }
        #endregion
        #endregion

        #region FromTimeSpan methods
        /// <summary>
        /// Returns an equivalent instance of <see cref="Time" /> with respect to a specific instance of
        /// <see cref="TimeSpan" />.
        /// </summary>
        /// <param name="timeSpan">The <see cref="TimeSpan" /> object to convert its value into <see cref="Time" />.
        /// </param>
        /// <returns>A <see cref="Time" /> object equivalent to the <paramref name="timeSpan" />.</returns>
        public static Time FromTimeSpan(TimeSpan timeSpan) { return default(Time); }
        #endregion
    }
}
