namespace SelreNor.Raise.Measures
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using SelreNor.Raise.Properties;

    /// <summary>
    /// Represents a value of distance measure.
    /// </summary>
    /// <threadsafety static="true" instance="true"/>
    /// <requirements>
    ///     <lang name="C#" no="None"/>
    ///     <lang name="VB.NET" no="None"/>
    /// </requirements>
    [Serializable]
    public struct Distance :
        SelreNor.Raise.ObjectModel.IMeasureValue<
            IDistanceMeasure, double, Distance>,
        IEquatable<Distance>, IComparable<Distance>, IComparable,
        IFormattable, ISerializable, IXmlSerializable
    {
        #region Static
        /// <summary>
        /// Static field initializers run in textual order. This field has to stay above
        /// UnknownString, Unknown and Epsilon, which read from it. If it were moved below them,
        /// they would read a null provider and the type initializer would fail.
        /// </summary>
        private static readonly DistanceProvider provider =
            Ralsavel.ObjectModel.Singleton<DistanceProvider>.Instance;

        /// <summary>
        /// Defines the "unknown" value of distance.
        /// </summary>
        public const double UnknownValue = 0;

        /// <summary>
        /// Defines the string representation of an unknown value of
        /// distance.
        /// <seealso cref="UnknownValue"/>
        /// </summary>
        public static readonly string UnknownString =
            provider.UnknownString;

        /// <summary>
        /// Defines the "unknown" value of distance.
        /// </summary>
        public static readonly Distance Unknown = new Distance(provider.Unknown);

        /// <summary>
        /// Defines the smallest distance value greater than zero.
        /// </summary>
        public static readonly Distance Epsilon = new Distance(provider.Epsilon);
        #endregion

        #region .ctors
        /// <summary>
        /// Internal do not use please.
        /// </summary>
        /// <param name="value">Value to set.</param>
        private Distance(DoubleMeasureValue<IDistanceMeasure> value)
        {
            // This constructor takes a value the provider has already built and does no
            // validation. Every arithmetic result is wrapped through it, so any range rule on
            // results lies with the provider.
            this.value = value;
        }

        /// <summary>
        /// Initializes an instance of <see cref="Distance"/>.
        /// <seealso cref="DistanceProvider.CreateValue"/>
        /// </summary>
        /// <param name="measureValue">Double value of measure to define.</param>
        /// <param name="measure">Measure value measured in.</param>
        /// <requirements>
        ///     <lang name="C#" no="None"/>
        ///     <lang name="VB.NET" no="None"/>
        /// </requirements>
        /// <exception cref="System.ArgumentNullException">
        /// <para>
        /// Value of <paramref name="measure"/> is <see langword="null"/>. 
        /// Cannot measure value without a measure provided.
        /// </para>
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// <para>
        /// Value of <paramref name="measureValue"/> is negative number. 
        /// Cannot measure negative distance.
        /// </para>
        /// </exception>
        public Distance(double measureValue, IDistanceMeasure measure)
        {
            // Measure is checked for null first, because the validity test below is an instance
            // call on it.
            if (measure == null)
                throw new ArgumentNullException("measure");
            else 
                if (!measure.ValueIsValid(measureValue))
                    throw new ArgumentException("measureValue");
            value = new DoubleMeasureValue<IDistanceMeasure>(
                measureValue, measure);
        }
        #endregion

        #region Private
        private DoubleMeasureValue<IDistanceMeasure> value;

        /// <summary>
        /// Reads replace a default field with Unknown. Writes store exactly what they are given.
        /// </summary>
        private DoubleMeasureValue<IDistanceMeasure> Value
        {
            get
            {
                // A zero-initialised Distance (default(Distance), new Distance(), fresh array
                // elements) holds a default field here, and this getter substitutes
                // provider.Unknown for it. Every member below reads through Value rather than the
                // field, so such an instance behaves exactly like Unknown. Keep that rule when
                // adding members.
                if (value.IsDefault())
                    value = provider.Unknown;

                return value;
            }
            set
            {
                this.value = value;
            }
        }

        #region ISerializable and IXmlSerializable
        private void ObjectInvariant()
        {
        }

        /// <summary>
        /// The formatter calls this constructor by reflection, as ISerializable requires. : this()
        /// zero-initialises the struct before the field is assigned.
        /// </summary>
        private Distance(SerializationInfo info, StreamingContext context)
            : this()
        {
            // The field is set directly, without the getter's unknown substitution. The provider
            // rebuilds the whole value from the serialized data.
            value = provider.SerializationConstructor(info);
        }

        private void setupForSerialization()
        {
            // Unknown values are written as they are. Any other value is first replaced by the
            // provider's GetDefault form. This goes through the setter, so serializing also
            // changes what this instance holds from then on.
            if (!provider.IsUnknown(Value))
                Value = provider.GetDefault(Value);
        }

        /// <summary>
        /// The demand requires every caller on the stack to hold the serialization formatter
        /// permission before the object's data is handed out.
        /// </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The value has to be rewritten before the provider reads it, so that the formatter
            // receives the GetDefault form.
            setupForSerialization();
            provider.GetSerializationData(info, Value);
        }

        public XmlSchema GetSchema()
        {
            // The IXmlSerializable contract expects null here. No schema is provided for this
            // type.
            return null;
        }

        public void ReadXml(System.Xml.XmlReader reader)
        {
            // XmlSerializer calls this on a default instance. Assigning through the setter
            // replaces whatever that instance held.
            Value = provider.ReadXml(reader);
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            // This does the same rewriting as binary serialization, so XML output and binary
            // output carry the same form of a value.
            setupForSerialization();
            provider.WriteXml(writer, Value);
        }
        #endregion
        #endregion

        #region Operator Overloads
        /// <summary>
        /// Overloads the '==' operator.
        /// </summary>
        /// <requirements>
        ///     <lang name="C#" no="None"/>
        ///     <lang name="VB.NET" no="None"/>
        /// </requirements>
        public static bool operator ==(Distance first, Distance second)
        {
            // == goes through the static Equals, which uses provider.OpEquality. != calls
            // provider.OpInequality directly. The two provider members must stay exact negations
            // of each other.
            return Distance.Equals(first, second);
        }

        /// <summary>
        /// Overloads the '!=' operator.
        /// </summary>
        /// <requirements>
        ///     <lang name="C#" no="None"/>
        ///     <lang name="VB.NET" no="None"/>
        /// </requirements>
        public static bool operator !=(Distance first, Distance second)
        {
            return provider.OpInequality(first.Value, second.Value);
        }

        /// <summary>
        /// Overloads the '&lt;' operator.
        /// </summary>
        /// <requirements>
        ///     <lang name="C#" no="None"/>
        ///     <lang name="VB.NET" no="None"/>
        /// </requirements>
        public static bool operator <(Distance first, Distance second)
        {
            return provider.OpLessThan(first.Value, second.Value);
        }

        /// <summary>
        /// Overloads the '&lt;=' operator.
        /// </summary>
        /// <requirements>
        ///     <lang name="C#" no="None"/>
        ///     <lang name="VB.NET" no="None"/>
        /// </requirements>
        public static bool operator <=(Distance first, Distance second)
        {
            return provider.OpLessThanOrEqual(first.Value, second.Value);
        }

        /// <summary>
        /// Overloads the '&gt;' operator.
        /// </summary>
        /// <requirements>
        ///     <lang name="C#" no="None"/>
        ///     <lang name="VB.NET" no="None"/>
        /// </requirements>
        public static bool operator >(Distance first, Distance second)
        {
            return provider.OpGreaterThan(first.Value, second.Value);
        }

        /// <summary>
        /// Overloads the '&gt;=' operator.
        /// </summary>
        /// <requirements>
        ///     <lang name="C#" no="None"/>
        ///     <lang name="VB.NET" no="None"/>
        /// </requirements>
        public static bool operator >=(Distance first, Distance second)
        {
            return provider.OpGreaterThanOrEqual(first.Value, second.Value);
        }

        /// <summary>
        /// Overloads the '+' operator.
        /// </summary>
        /// <requirements>
        ///     <lang name="C#" no="None"/>
        ///     <lang name="VB.NET" no="None"/>
        /// </requirements>
        public static Distance operator +(Distance first, Distance second)
        {
            // This forwards to Add, so operator and method always give the same result.
            return Distance.Add(first, second);
        }

        /// <summary>
        /// Overloads the '-' operator.
        /// </summary>
        /// <requirements>
        ///     <lang name="C#" no="None"/>
        ///     <lang name="VB.NET" no="None"/>
        /// </requirements>
        public static Distance operator -(Distance first, Distance second)
        {
            return Distance.Subtract(first, second);
        }

        /// <summary>
        /// Overloads the '*' operator.
        /// </summary>
        /// <requirements>
        ///     <lang name="C#" no="None"/>
        ///     <lang name="VB.NET" no="None"/>
        /// </requirements>
        public static Distance operator *(Distance first, Distance second)
        {
            return Distance.Multiply(first, second);
        }

        /// <summary>
        /// Overloads the '/' operator.
        /// </summary>
        /// <requirements>
        ///     <lang name="C#" no="None"/>
        ///     <lang name="VB.NET" no="None"/>
        /// </requirements>
        public static Distance operator /(Distance first, Distance second)
        {
            return Distance.Divide(first, second);
        }

        /// <summary>
        /// Overloads the '*' operator.
        /// </summary>
        /// <requirements>
        ///     <lang name="C#" no="None"/>
        ///     <lang name="VB.NET" no="None"/>
        /// </requirements>
        public static Distance operator *(Distance distance, double multiplier)
        {
            // This forwards to Multiply, and so inherits its rejection of multipliers of zero or
            // less.
            return Distance.Multiply(distance, multiplier);
        }

        /// <summary>
        /// Overloads the '*' operator.
        /// </summary>
        /// <requirements>
        ///     <lang name="C#" no="None"/>
        ///     <lang name="VB.NET" no="None"/>
        /// </requirements>
        public static Distance operator *(double multiplier, Distance distance)
        {
            return Distance.Multiply(multiplier, distance);
        }

        /// <summary>
        /// Overloads the '/' operator.
        /// </summary>
        /// <requirements>
        ///     <lang name="C#" no="None"/>
        ///     <lang name="VB.NET" no="None"/>
        /// </requirements>
        public static Distance operator /(Distance distance, double divisor)
        {
            // This forwards to Divide, and so inherits its rejection of divisors of zero or less.
            return Distance.Divide(distance, divisor);
        }
        #endregion

        #region Public
        #region Base Overrides
        /// <summary>
        /// <inheritdoc/>
        /// <seealso cref="Equals(Distance, Distance)"/>
        /// <seealso cref="Distance.Equals(Distance)"/>
        /// </summary>
        /// <requirements>
        ///     <lang name="C#" no="None"/>
        ///     <lang name="VB.NET" no="None"/>
        /// </requirements>
        public override bool Equals(object obj)
        {
            // A null argument or a non-Distance argument fails this test and gives false. A boxed
            // Distance is unboxed and compared by value.
            if (!(obj is Distance))
                return false;

            return this.Equals((Distance)obj);
        }

        /// <summary>
        /// <inheritdoc/>
        /// <seealso cref="DistanceProvider.GetHashCode"/>
        /// </summary>
        /// <requirements>
        ///     <lang name="C#" no="None"/>
        ///     <lang name="VB.NET" no="None"/>
        /// </requirements>
        public override int GetHashCode()
        {
            // Hashing goes through Value, so a zero-initialised instance hashes the same as
            // Unknown.
            return provider.GetHashCode(Value);
        }

        /// <summary>
        /// <inheritdoc/>
        /// <seealso cref="DistanceProvider.ToString"/>
        /// </summary>
        /// <requirements>
        ///     <lang name="C#" no="None"/>
        ///     <lang name="VB.NET" no="None"/>
        /// </requirements>
        public override string ToString()
        {
            // A null format and a null format provider leave the choice of defaults to the
            // provider.
            return provider.ToString(Value, (string)null, (IFormatProvider)null);
        }
        #endregion

        #region IDistance
        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        /// <requirements>
        ///     <lang name="C#" no="None"/>
        ///     <lang name="VB.NET" no="None"/>
        /// </requirements>
        public bool IsUnknown
        {
            // This is true for a zero-initialised instance as well, because Value substitutes
            // Unknown for it.
            get { return provider.IsUnknown(Value); }
        }

        /// <summary>
        /// <inheritdoc/>
        /// <seealso cref="DistanceProvider.Convert"/>
        /// <seealso cref="DistanceProvider.Get"/>
        /// </summary>
        /// <param name="measure">
        /// <inheritdoc/>
        /// </param>
        /// <requirements>
        ///     <lang name="C#" no="None"/>
        ///     <lang name="VB.NET" no="None"/>
        /// </requirements>
        /// <exception cref="System.ArgumentNullException">
        /// <para>
        /// <paramref name="measure"/> is <see langword="null"/>. 
        /// Cannot convert value without measure.
        /// </para>
        /// </exception>
        public double Get(IDistanceMeasure measure)
        {
            // A null measure is passed straight to the provider, which is responsible for the
            // documented exception.
            return provider.Get(Value, measure);
        }
        #endregion

        #region IMeasure<double>
        /// <summary>
        /// <inheritdoc/>
        /// <seealso cref="DistanceProvider.OpEquality"/>
        /// </summary>
        /// <param name="other">
        /// <inheritdoc/>
        /// </param>
        /// <requirements>
        ///     <lang name="C#" no="None"/>
        ///     <lang name="VB.NET" no="None"/>
        /// </requirements>
        public bool Equals(Distance other)
        {
            // This uses provider.Equals, while == uses provider.OpEquality. Hash-based collections
            // rely on this method and GetHashCode, so these must agree with each other and with
            // the provider's hashing.
            return provider.Equals(Value, other.Value);
        }
        #endregion
        #endregion

        #region IDistance
        /// <summary>
        /// <inheritdoc/>
        /// <seealso cref="DistanceProvider.CompareTo"/>
        /// </summary>
        /// <param name="other">
        /// <inheritdoc/>
        /// </param>
        /// <requirements>
        ///     <lang name="C#" no="None"/>
        ///     <lang name="VB.NET" no="None"/>
        /// </requirements>
        public int CompareTo(Distance other)
        {
            return provider.CompareTo(Value, other.Value);
        }
        #endregion

        #region IComparable
        /// <summary>
        /// <inheritdoc/>
        /// <seealso cref="CompareTo(Distance)"/>
        /// </summary>
        /// <requirements>
        ///     <lang name="C#" no="None"/>
        ///     <lang name="VB.NET" no="None"/>
        /// </requirements>
        public int CompareTo(object obj)
        {
            // Null or any other type gives 1. This places such objects before every Distance when
            // sorting, instead of throwing.
            if (!(obj is Distance))
                return 1;

            return CompareTo((Distance)obj);
        }
        #endregion

        #region IFormattable
        /// <summary>
        /// <inheritdoc/>
        /// <seealso cref="DistanceProvider.ToString"/>
        /// </summary>
        /// <param name="format">
        /// <inheritdoc/>
        /// <note type="implementnotes">
        /// Auto-properly calls the underlying provider.
        /// </note>
        /// </param>
        /// <requirements>
        ///     <lang name="C#" no="None"/>
        ///     <lang name="VB.NET" no="None"/>
        /// </requirements>
        public string ToString(string format)
        {
            return provider.ToString(Value, format, (IFormatProvider)null);
        }

        /// <summary>
        /// <inheritdoc/>
        /// <seealso cref="DistanceProvider.ToString"/>
        /// </summary>
        /// <param name="formatProvider">
        /// <inheritdoc/>
        /// <note type="implementnotes">
        /// Auto-properly calls the underlying provider.</note>
        /// </param>
        /// <requirements>
        ///     <lang name="C#" no="None"/>
        ///     <lang name="VB.NET" no="None"/>
        /// </requirements>
        public string ToString(IFormatProvider formatProvider)
        {
            return provider.ToString(Value, (string)null, formatProvider);
        }

        /// <summary>
        /// <inheritdoc/>
        /// <seealso cref="DistanceProvider.ToString"/>
        /// </summary>
        /// <param name="format">
        /// <inheritdoc/>
        /// <note type="implementnotes">
        /// Auto-properly calls the underlying provider.</note>
        /// </param>
        /// <param name="formatProvider">
        /// </param>
        /// <requirements>
        ///     <lang name="C#" no="None"/>
        ///     <lang name="VB.NET" no="None"/>
        /// </requirements>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            return provider.ToString(Value, format, formatProvider);
        }
        #endregion

        #region Shared Methods
        /// <summary>
        /// <inheritdoc cref="Equals(Distance)"/>
        /// <seealso cref="DistanceProvider.OpEquality"/>
        /// </summary>
        /// <requirements>
        ///     <lang name="C#" no="None"/>
        ///     <lang name="VB.NET" no="None"/>
        /// </requirements>
        public static bool Equals(Distance first, Distance second)
        {
            return provider.OpEquality(first.Value, second.Value);
        }

        /// <summary>
        /// <inheritdoc cref="CompareTo(Distance)"/>
        /// <seealso cref="DistanceProvider.CompareTo"/>
        /// </summary>
        /// <requirements>
        ///     <lang name="C#" no="None"/>
        ///     <lang name="VB.NET" no="None"/>
        /// </requirements>
        public static int Compare(Distance first, Distance second)
        {
            return provider.CompareTo(first.Value, second.Value);
        }

        /// <summary>
        /// Sums two distances.
        /// <seealso cref="DistanceProvider.OpAddition"/>
        /// </summary>
        /// <requirements>
        ///   <lang name="C#" no="None"/>
        ///   <lang name="VB.NET" no="None"/>
        /// </requirements>
        public static Distance Add(Distance first, Distance second)
        {
            // No validation happens here. The provider decides what sums involving Unknown
            // produce.
            return new Distance(provider.OpAddition(
                first.Value, second.Value));
        }

        /// <summary>
        /// Subtracts <paramref name="first"/> distance by 
        /// <paramref name="second"/> distance.
        /// <seealso cref="DistanceProvider.OpSubtraction"/>
        /// </summary>
        /// <requirements>
        ///   <lang name="C#" no="None"/>
        ///   <lang name="VB.NET" no="None"/>
        /// </requirements>
        public static Distance Subtract(Distance first, Distance second)
        {
            // Whether a result that would be below zero is allowed, clamped or rejected depends
            // only on provider.OpSubtraction.
            return new Distance(provider.OpSubtraction(
                first.Value, second.Value));
        }

        /// <summary>
        /// Multiplies two distances.
        /// </summary>
        /// <requirements>
        ///   <lang name="C#" no="None"/>
        ///   <lang name="VB.NET" no="None"/>
        /// </requirements>
        public static Distance Multiply(Distance first, Distance second)
        {
            // Unlike the double overloads, this has no sign check. Both operands come from the
            // provider.
            return new Distance(provider.OpMultiply(
                first.Value, second.Value));
        }

        /// <summary>
        /// Divides <paramref name="first"/> distance by 
        /// <paramref name="second"/> distance.
        /// <seealso cref="DistanceProvider.OpDivision"/>
        /// </summary>
        /// <requirements>
        ///   <lang name="C#" no="None"/>
        ///   <lang name="VB.NET" no="None"/>
        /// </requirements>
        public static Distance Divide(Distance first, Distance second)
        {
            // Division by a zero or Unknown distance is left entirely to provider.OpDivision.
            return new Distance(provider.OpDivision(
                first.Value, second.Value));
        }

        /// <summary>
        /// Multiplies <paramref name="distance"/> by a 
        /// given <paramref name="multiplier"/>.
        /// </summary>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// <para>
        /// <paramref name="multiplier"/> is not greater than zero.
        /// Cannot multiply a distance value by a value less or equal
        /// to zero.
        /// </para>
        /// </exception>
        /// <requirements>
        ///   <lang name="C#" no="None"/>
        ///   <lang name="VB.NET" no="None"/>
        /// </requirements>
        public static Distance Multiply(Distance distance, double multiplier)
        {
            // Zero and negative multipliers are both rejected. For example, 0.5 is accepted, while
            // 0 and -2 throw. NaN is not caught by this test, because any comparison with NaN is
            // false.
            if (multiplier <= 0)
                throw new ArgumentOutOfRangeException(
                    "multiplier", multiplier,
                    Resources.Exception_ArgumentIsNotPositive);

            return new Distance(provider.OpMultiply(
                distance.Value, multiplier));
        }

        /// <summary>
        /// Multiplies <paramref name="distance"/> by a 
        /// given <paramref name="multiplier"/>.
        /// </summary>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// <para>
        /// <paramref name="multiplier"/> is not greater than zero.
        /// Cannot multiply a distance value by a value less or equal
        /// to zero.
        /// </para>
        /// </exception>
        /// <requirements>
        ///   <lang name="C#" no="None"/>
        ///   <lang name="VB.NET" no="None"/>
        /// </requirements>
        public static Distance Multiply(double multiplier, Distance distance)
        {
            // This is the same check for the reversed operand order. The provider is called with
            // the distance first, so 2 * d and d * 2 produce the same call.
            if (multiplier <= 0)
                throw new ArgumentOutOfRangeException(
                    "multiplier", multiplier,
                    Resources.Exception_ArgumentIsNotPositive);

            return new Distance(provider.OpMultiply(
                distance.Value, multiplier));
        }

        /// <summary>
        /// Divides <paramref name="distance"/> by a 
        /// given <paramref name="divisor"/>.
        /// </summary>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// <para>
        /// <paramref name="divisor"/> is not greater than zero.
        /// Cannot divide a distance value by a value less or equal
        /// to zero.
        /// </para>
        /// </exception>
        /// <requirements>
        ///   <lang name="C#" no="None"/>
        ///   <lang name="VB.NET" no="None"/>
        /// </requirements>
        public static Distance Divide(Distance distance, double divisor)
        {
            // A zero divisor is rejected here, before the provider divides, so dividing by the
            // double 0 never reaches the provider. Negative divisors throw as well.
            if (divisor <= 0)
                throw new ArgumentOutOfRangeException(
                    "divisor", divisor,
                    Resources.Exception_ArgumentIsNotPositive);

            return new Distance(provider.OpDivision(
                distance.Value, divisor));
        }
        #endregion

        #region Static
        #region IDistanceProvider and overloads
        /// <summary>
        /// Determines whether the specified double value is a valid
        /// distance measure.
        /// <seealso cref="DistanceProvider.ValueIsValid"/>
        /// </summary>
        /// <requirements>
        ///     <lang name="C#" no="None"/>
        ///     <lang name="VB.NET" no="None"/>
        /// </requirements>
        public static bool ValueIsValid(double measureValue)
        {
            // This asks the provider, not a particular measure. The unit-specific factories below
            // test against their own measure instead.
            return provider.ValueIsValid(measureValue);
        }

        /// <summary>
        /// Defines a distance measurement on <see cref="DistanceMeasures.Metre"/>.
        /// </summary>
        /// <requirements>
        ///     <lang name="C#" no="None"/>
        ///     <lang name="VB.NET" no="None"/>
        /// </requirements>
        /// <exception cref="System.ArgumentException">
        /// <para>
        /// Value of <paramref name="measureValue"/> is negative number. 
        /// Cannot measure negative distance.
        /// </para>
        /// </exception>
        /// <seealso cref="Distance(double, IDistanceMeasure)"/>
        /// <seealso cref="DistanceMeasures.Metre"/>
        public static Distance DefineInMetre(double measureValue)
        {
            // The constructor performs the same test on the same measure. Either check alone
            // throws the same ArgumentException for the same input.
            if (!DistanceMeasures.Metre.ValueIsValid(measureValue))
                throw new ArgumentException("measureValue");

            return new Distance(measureValue, DistanceMeasures.Metre);
        }

        /// <summary>
        /// Defines a distance measurement on <see cref="DistanceMeasures.Decimetre"/>.
        /// </summary>
        /// <requirements>
        ///     <lang name="C#" no="None"/>
        ///     <lang name="VB.NET" no="None"/>
        /// </requirements>
        /// <exception cref="System.ArgumentException">
        /// <para>
        /// Value of <paramref name="measureValue"/> is negative number. 
        /// Cannot measure negative distance.
        /// </para>
        /// </exception>
        /// <seealso cref="Distance(double, IDistanceMeasure)"/>
        /// <seealso cref="DistanceMeasures.Decimetre"/>
        public static Distance DefineInDecimetre(double measureValue)
        {
            // The decimetre factory follows the same pattern: test against the decimetre measure,
            // then build with it.
            if (!DistanceMeasures.Decimetre.ValueIsValid(measureValue))
                throw new ArgumentException("measureValue");

            return new Distance(measureValue, DistanceMeasures.Decimetre);
        }

        /// <summary>
        /// Defines a distance measurement on <see cref="DistanceMeasures.Centimetre"/>.
        /// </summary>
        /// <requirements>
        ///     <lang name="C#" no="None"/>
        ///     <lang name="VB.NET" no="None"/>
        /// </requirements>
        /// <exception cref="System.ArgumentException">
        /// <para>
        /// Value of <paramref name="measureValue"/> is negative number. 
        /// Cannot measure negative distance.
        /// </para>
        /// </exception>
        /// <seealso cref="Distance(double, IDistanceMeasure)"/>
        /// <seealso cref="DistanceMeasures.Centimetre"/>
        public static Distance DefineInCentimetre(double measureValue)
        {
            // The centimetre factory follows the same pattern as the metre one.
            if (!DistanceMeasures.Centimetre.ValueIsValid(measureValue))
                throw new ArgumentException("measureValue");

            return new Distance(measureValue, DistanceMeasures.Centimetre);
        }

        /// <summary>
        /// Defines a distance measurement on <see cref="DistanceMeasures.Millimetre"/>.
        /// </summary>
        /// <requirements>
        ///     <lang name="C#" no="None"/>
        ///     <lang name="VB.NET" no="None"/>
        /// </requirements>
        /// <exception cref="System.ArgumentException">
        /// <para>
        /// Value of <paramref name="measureValue"/> is negative number. 
        /// Cannot measure negative distance.
        /// </para>
        /// </exception>
        /// <seealso cref="Distance(double, IDistanceMeasure)"/>
        /// <seealso cref="DistanceMeasures.Millimetre"/>
        public static Distance DefineInMillimetre(double measureValue)
        {
            // The millimetre factory follows the same pattern as the metre one.
            if (!DistanceMeasures.Millimetre.ValueIsValid(measureValue))
                throw new ArgumentException("measureValue");

            return new Distance(measureValue, DistanceMeasures.Millimetre);
        }
        #endregion
        #endregion
    }
}
