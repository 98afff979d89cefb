using System;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml.Schema;
using System.Xml.Serialization;
using Ralsavel.ObjectModel;
using Raise.ObjectModel;
using Raise.Properties;

namespace Raise.Measures
{
    /// <summary>
    /// Represents the measure of how far apart objects or points are from each other.
    /// The default measure is metre and the invariant representation is the metre.
    /// This means that a distance of 10 centimetres is stored as 0.1 metres.
    /// </summary>
    /// <remarks>
    /// <para>
    /// All operations are made throught this structure. No external qualification
    /// of the methods is required. Simply use the operations as from a primitive type.
    /// </para>
    /// <para>
    /// This structure is an immutable representation of a <see cref="double"/> value
    /// that has an attached <see cref="IMeasure{T}"/>. Like seven metres or nine
    /// centimetres. It doesn't point to every possible measurement system in the world,
    /// but it points to all pre-defined measures about distance. The imutability of the
    /// <see cref="Distance"/> gives the speed operations.
    /// </para>
    /// </remarks>
    [Serializable]
    public struct Distance :
        IMeasureValue<IDistanceMeasure, double, Distance>,
        IEquatable<Distance>,
        IComparable<Distance>,
        IComparable,
        IFormattable,
        ISerializable,
        IXmlSerializable
    {
        /// <summary>
        /// All Distance operations go through this single shared provider, so every instance uses
        /// the same metre-based rules.
        /// </summary>
        private static readonly DistanceProvider provider = Singleton<DistanceProvider>.Instance;

        /// <summary>
        /// Gets the representation of an unknown <see cref="Distance"/> in strings.
        /// </summary>
        public static readonly string UnknownString = provider.UnknownString;

        /// <summary>
        /// Gets the representation of an unknown <see cref="Distance"/>.
        /// </summary>
        public static readonly Distance Unknown = new Distance(provider.Unknown);

        /// <summary>
        /// Defines the computer precision of values.
        /// </summary>
        public static readonly Distance Epsilon = new Distance(provider.Epsilon);

        /// <summary>
        /// Defines the value that specifies an unknown <see cref="Distance"/>.
        /// </summary>
        public const double UnknownValue = 0d;

        /// <summary>
        /// A default(Distance) leaves this field in its default state. The Value property replaces
        /// that with Unknown the first time it is read.
        /// </summary>
        private DoubleMeasureValue<IDistanceMeasure> value;
        /// <summary>
        /// This is set while serialization code runs and restored afterwards. It is kept apart from
        /// the value itself.
        /// </summary>
        private bool isSerializingOrDeserializing;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Distance"/> structure.
        /// </summary>
        /// <param name="value">
        /// A measure value which specifies the metrics of the measurement.
        /// </param>
        private Distance(DoubleMeasureValue<IDistanceMeasure> value)
        {
            // Only fully built values are wrapped; default instances are turned into Unknown by
            // the Value property.
            Contract.Requires(!value.IsDefault());
            this.value = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Distance"/>
        /// structure with a given value and measure.
        /// </summary>
        /// <param name="measureValue">A value that specifies the metrics.</param>
        /// <param name="measure">A measure that specifies the unit of measurement.</param>
        public Distance(double measureValue, IDistanceMeasure measure)
        {
            // Both the measure and the number are checked before wrapping, so a Distance never
            // holds a number its measure rejects.
            Contract.Requires<ArgumentNullException>(measure != null);
            Contract.Requires<ArgumentException>(measure.ValueIsValid(measureValue));
            value = new DoubleMeasureValue<IDistanceMeasure>(measureValue, measure);
        }
        #endregion

        /// <summary>
        /// Read every field through this property rather than through the field, so that
        /// default(Distance) acts as Unknown.
        /// </summary>
        private DoubleMeasureValue<IDistanceMeasure> Value
        {
            get
            {
                // A struct made with default(Distance) or new Distance() gets here with no
                // measure. It is given the provider's Unknown on demand.
                if (value.IsDefault())
                {
                    value = provider.Unknown;
                }

                var result = value;
                Contract.Ensures(!Contract.Result<DoubleMeasureValue<IDistanceMeasure>>().IsDefault());
                return result;
            }
            // The setter is used only inside the struct, by serialization. It writes the field
            // directly.
            set { this.value = value; }
        }

        [ContractInvariantMethod]
        private void ObjectInvariant()
        {
            // The invariant goes through Value, so a default struct is checked as Unknown and not
            // as an empty value.
            Contract.Invariant(ValueIsValid(Value.InnerValue));
        }

        #region Serialization

        /// <summary>
        /// This is the ISerializable constructor. The flag is saved and put back so that a nested
        /// call sees the outer state again.
        /// </summary>
        private Distance(SerializationInfo info, StreamingContext context)
            : this()
        {
            bool originalContractState = isSerializingOrDeserializing;
            isSerializingOrDeserializing = true;
            value = provider.SerializationConstructor(info);
            isSerializingOrDeserializing = originalContractState;
        }

        /// <summary>
        /// Sets the internal value to be serializable.
        /// </summary>
        private void setupForSerialization()
        {
            // Known values are first converted to the default measure, so the serialized form has
            // one unit. Unknown is written as it is.
            if (!provider.IsUnknown(Value))
            {
                Value = provider.GetDefault(Value);
            }
        }

        /// <summary>
        /// Sets the <see cref="SerializationInfo"/> object with data specific
        /// to the value being serialized.
        /// </summary>
        /// <param name="info">
        /// The <see cref="SerializationInfo"/> object to populate with data.
        /// </param>
        /// <param name="context">
        /// The destination (see <see cref="StreamingContext"/>) for this
        /// serialization.
        /// </param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Contract.Requires(info != null);
            // The previous flag state is restored after the call rather than cleared, so nested
            // serialization keeps the outer state.
            bool originalContractState = isSerializingOrDeserializing;
            isSerializingOrDeserializing = true;
            // The value must be converted to the default measure before its data is written, so
            // this order matters.
            setupForSerialization();
            provider.GetSerializationData(info, Value);
            isSerializingOrDeserializing = originalContractState;
        }

        /// <summary>
        /// This method is reserved and should not be used.
        /// When implementing the IXmlSerializable interface, you should
        /// return null from this method, and instead, if specifying a custom
        /// schema is required, apply the XmlSchemaProviderAttribute attribute
        /// to the class.
        /// </summary>
        public XmlSchema GetSchema()
        {
            // IXmlSerializable expects null here; the provider decides the XML shape.
            const XmlSchema schema = null;
            return schema;
        }

        /// <summary>
        /// Generates an object from its XML representation.
        /// </summary>
        /// <param name="reader">
        /// The <see cref="T:System.Xml.XmlReader"/> stream from which the object
        /// is deserialized.
        /// </param>
        public void ReadXml(System.Xml.XmlReader reader)
        {
            Contract.Requires(reader != null);
            bool originalContractState = isSerializingOrDeserializing;
            isSerializingOrDeserializing = true;
            // The value is replaced as a whole, so a Distance read from XML takes the measure
            // stored in the XML.
            Value = provider.ReadXml(reader);
            isSerializingOrDeserializing = originalContractState;
        }

        /// <summary>
        /// Converts an object into its XML representation.
        /// </summary>
        /// <param name="writer">
        /// The <see cref="System.Xml.XmlWriter"/> stream to which the object is
        /// serialized.
        /// </param>
        public void WriteXml(System.Xml.XmlWriter writer)
        {
            Contract.Requires(writer != null);
            bool originalContractState = isSerializingOrDeserializing;
            isSerializingOrDeserializing = true;
            // The same conversion as in GetObjectData happens first, so XML and binary output use
            // the same unit.
            setupForSerialization();
            provider.WriteXml(writer, Value);
            isSerializingOrDeserializing = originalContractState;
        }
        #endregion

        #region Public Members

        #region Equality Operators

        /// <summary>
        /// Determines whether both specified <see cref="Distance"/>
        /// instances.
        /// </summary>
        /// <param name="first">The first <see cref="Distance"/>.</param>
        /// <param name="second">The second <see cref="Distance"/>.</param>
        /// <returns>true if first is equal to second; otherwise, false.</returns>
        public static bool operator ==(Distance first, Distance second)
        {
            // This uses the provider's equality, so 1 m equals 100 cm whatever measure each side
            // holds.
            bool result = Distance.Equals(first, second);
            return result;
        }

        /// <summary>
        /// Determines whether both specified <see cref="Distance"/>
        /// are not equal.
        /// </summary>
        /// <param name="first">The first <see cref="Distance"/>.</param>
        /// <param name="second">The second <see cref="Distance"/>.</param>
        /// <returns>true if first is not equal to second; otherwise, false.</returns>
        public static bool operator !=(Distance first, Distance second)
        {
            // This calls the provider's own inequality rather than negating ==. Keep the two
            // consistent when changing either one.
            bool result = provider.OpInequality(first.Value, second.Value);
            return result;
        }
        #endregion

        #region Comparison Operators

        /// <summary>
        /// Determines whether a <see cref="Distance"/>
        /// instance is less than another <see cref="Distance"/> instance.
        /// </summary>
        /// <param name="first">The first <see cref="Distance"/>.</param>
        /// <param name="second">The second <see cref="Distance"/>.</param>
        /// <returns>
        /// true if first is less than second; otherwise, false.
        /// </returns>
        public static bool operator <(Distance first, Distance second)
        {
            // Comparisons go through the provider, so operands in different measures compare by
            // their size.
            bool result = provider.OpLessThan(first.Value, second.Value);
            return result;
        }

        /// <summary>
        /// Determines whether a <see cref="Distance"/>
        /// instance is less than or equal to another <see cref="Distance"/>
        /// instance.
        /// </summary>
        /// <param name="first">The first <see cref="Distance"/>.</param>
        /// <param name="second">The second <see cref="Distance"/>.</param>
        /// <returns>
        /// true if first is less than or equal to second; otherwise, false.
        /// </returns>
        public static bool operator <=(Distance first, Distance second)
        {
            bool result = provider.OpLessThanOrEqual(first.Value, second.Value);
            return result;
        }

        /// <summary>
        /// Determines whether a <see cref="Distance"/>
        /// instance is greater than another <see cref="Distance"/> instance.
        /// </summary>
        /// <param name="first">The first <see cref="Distance"/>.</param>
        /// <param name="second">The second <see cref="Distance"/>.</param>
        /// <returns>
        /// true if first is greater than second; otherwise, false.
        /// </returns>
        public static bool operator >(Distance first, Distance second)
        {
            bool result = provider.OpGreaterThan(first.Value, second.Value);
            return result;
        }

        /// <summary>
        /// Determines whether a <see cref="Distance"/>
        /// instance is greater than or equal to another <see cref="Distance"/>
        /// instance.
        /// </summary>
        /// <param name="first">The first <see cref="Distance"/>.</param>
        /// <param name="second">The second <see cref="Distance"/>.</param>
        /// <returns>
        /// true if first is greater than or equal to second; otherwise, false.
        /// </returns>
        public static bool operator >=(Distance first, Distance second)
        {
            bool result = provider.OpGreaterThanOrEqual(first.Value, second.Value);
            return result;
        }
        #endregion

        #region Arithmetic Operators

        /// <summary>
        /// Adds two <see cref="Distance"/> instances.
        /// </summary>
        /// <param name="first">The first <see cref="Distance"/>.</param>
        /// <param name="second">The second <see cref="Distance"/>.</param>
        /// <returns>
        /// A <see cref="Distance"/> whose overall offset corresponds to
        /// the sum of the overall offsets of first and second.
        /// </returns>
        public static Distance operator +(Distance first, Distance second)
        {
            Distance result = Add(first, second);
            return result;
        }

        /// <summary>
        /// Subtracts two <see cref="Distance"/> instances.
        /// </summary>
        /// <param name="first">The first <see cref="Distance"/>.</param>
        /// <param name="second">The second <see cref="Distance"/>.</param>
        /// <returns>
        /// A <see cref="Distance"/> whose overall offset corresponds to
        /// the difference in the overall offsets of first and second.
        /// </returns>
        public static Distance operator -(Distance first, Distance second)
        {
            Distance result = Subtract(first, second);
            return result;
        }

        /// <summary>
        /// Multiply two <see cref="Distance"/> instances.
        /// </summary>
        /// <param name="first">The first <see cref="Distance"/>.</param>
        /// <param name="second">The second <see cref="Distance"/>.</param>
        /// <returns>
        /// A <see cref="Distance"/> whose overall offset corresponds to
        /// the product of the overall offsets of first and second.
        /// </returns>
        public static Distance operator *(Distance first, Distance second)
        {
            Distance result = Multiply(first, second);
            return result;
        }

        /// <summary>
        /// Multiply a <see cref="Distance"/> by a <see cref="double"/>.
        /// </summary>
        /// <param name="distance">The <see cref="Distance"/> instance.</param>
        /// <param name="multiplier">
        /// A number to multiply the offset. Must be greater than zero.
        /// </param>
        /// <returns>
        /// A <see cref="Distance"/> whose overall offset corresponds to
        /// the result of the distance multiplied.
        /// </returns>
        public static Distance operator *(Distance distance, double multiplier)
        {
            // Only positive factors are accepted. Multiply below throws
            // ArgumentOutOfRangeException for zero or negative values.
            Contract.Requires(multiplier > 0);
            Distance result = Multiply(distance, multiplier);
            return result;
        }

        /// <summary>
        /// Multiply a <see cref="Distance"/> by a <see cref="double"/>.
        /// </summary>
        /// <param name="multiplier">
        /// A number to multiply the offset. Must be greater than zero.
        /// </param>
        /// <param name="distance">The <see cref="Distance"/> instance.</param>
        /// <returns>
        /// A <see cref="Distance"/> whose overall offset corresponds to
        /// the result of the distance multiplied.
        /// </returns>
        public static Distance operator *(double multiplier, Distance distance)
        {
            // Only positive factors are accepted. Multiply below throws
            // ArgumentOutOfRangeException for zero or negative values.
            Contract.Requires(multiplier > 0);
            Distance result = Multiply(multiplier, distance);
            return result;
        }

        /// <summary>
        /// Divide two <see cref="Distance"/> instances.
        /// </summary>
        /// <param name="first">The first <see cref="Distance"/>.</param>
        /// <param name="second">The second <see cref="Distance"/>.</param>
        /// <returns>
        /// A <see cref="Distance"/> whose overall offset corresponds to
        /// the quotient of the overall offsets of first and second.
        /// </returns>
        public static Distance operator /(Distance first, Distance second)
        {
            Distance result = Divide(first, second);
            return result;
        }

        /// <summary>
        /// Divide a <see cref="Distance"/> by a <see cref="double"/>.
        /// </summary>
        /// <param name="distance">The <see cref="Distance"/> instance.</param>
        /// <param name="divisor">
        /// A number to divide the offset. Must be greater than zero.
        /// </param>
        /// <returns>
        /// A <see cref="Distance"/> whose overall offset corresponds to
        /// the result of the distance divided.
        /// </returns>
        public static Distance operator /(Distance distance, double divisor)
        {
            // Only positive divisors are accepted, which rules out dividing by zero.
            Contract.Requires(divisor > 0);
            Distance result = Divide(distance, divisor);
            return result;
        }
        #endregion

        /// <summary>
        /// Compares the current instance with another object of the same type and returns
        /// an integer that indicates whether the current instance precedes, follows,
        /// or occurs in the same position in the sort order as the other object.
        /// </summary>
        /// <param name="obj">An object to compare with this instance.</param>
        /// <returns>
        /// A value that indicates the relative order of the objects being compared.
        /// The return value has these meanings: Less than zero: This instance is less than
        /// obj. Zero: This instance is equal to obj. Greater than zero: This instance
        /// is greater than obj.
        /// </returns>
        [Pure]
        public int CompareTo(object obj)
        {
            // Anything that is not a Distance, null included, sorts before this instance because
            // the result is 1. No exception is thrown.
            int result = (obj is Distance) ? CompareTo((Distance)obj) : 1;
            return result;
        }

        /// <summary>
        /// Format the value as a string.
        /// </summary>
        /// <param name="format">A numeric format string.</param>
        /// <returns>
        /// The value to be formatted.
        /// </returns>
        [Pure]
        public string ToString(string format)
        {
            // A null format provider lets the provider pick its default culture.
            string result = provider.ToString(Value, format, null);
            Contract.Ensures(result != null);
            return result;
        }

        /// <summary>
        /// Format the value as a string.
        /// </summary>
        /// <param name="formatProvider">
        /// An object that supplies culture-specific formatting information.
        /// </param>
        /// <returns>
        /// The value to be formatted.
        /// </returns>
        [Pure]
        public string ToString(IFormatProvider formatProvider)
        {
            // A null format lets the provider pick its default format.
            string result = provider.ToString(Value, null, formatProvider);
            Contract.Ensures(result != null);
            return result;
        }

        /// <summary>
        /// Format the value as a string.
        /// </summary>
        /// <param name="format">A numeric format string.</param>
        /// <param name="formatProvider">
        /// An object that supplies culture-specific formatting information.
        /// </param>
        /// <returns>
        /// The value to be formatted.
        /// </returns>
        [Pure]
        public string ToString(string format, IFormatProvider formatProvider)
        {
            string result = provider.ToString(Value, format, formatProvider);
            Contract.Ensures(result != null);
            return result;
        }

        /// <summary>
        /// Determines whether the specified <see cref="Distance"/>
        /// is equals to another <see cref="Distance"/> instance.
        /// </summary>
        /// <param name="first">The first <see cref="Distance"/>.</param>
        /// <param name="second">The second <see cref="Distance"/>.</param>
        /// <returns>true if first is equal to second; otherwise, false.</returns>
        [Pure]
        public static bool Equals(Distance first, Distance second)
        {
            // Reading Value on both sides means two default(Distance) structs compare as Unknown.
            bool result = provider.OpEquality(first.Value, second.Value);
            return result;
        }

        /// <summary>
        /// Compares two <see cref="Distance"/> instances. The return
        /// value is always an integer representing whether the first
        /// instance precedes, follows, or occurs in the same position
        /// in the sort order as the second instance, regardless of the
        /// measure of each.
        /// </summary>
        /// <param name="first">The first <see cref="Distance"/>.</param>
        /// <param name="second">The second <see cref="Distance"/>.</param>
        /// <returns>
        /// A value that indicates the relative order of the objects being
        /// compared. The return value has these meanings: Less than zero:
        /// This instance is less than obj. Zero: This instance is equal
        /// to obj. Greater than zero: This instance is greater than obj.
        /// </returns>
        [Pure]
        public static int Compare(Distance first, Distance second)
        {
            // The order is by size in the invariant measure, so 1 m sorts after 50 cm.
            int result = provider.CompareTo(first.Value, second.Value);
            return result;
        }

        /// <summary>
        /// Adds two <see cref="Distance"/> instances.
        /// </summary>
        /// <param name="first">The first <see cref="Distance"/>.</param>
        /// <param name="second">The second <see cref="Distance"/>.</param>
        /// <returns>
        /// A <see cref="Distance"/> whose overall offset corresponds to
        /// the sum of the overall offsets of first and second.
        /// </returns>
        [Pure]
        public static Distance Add(Distance first, Distance second)
        {
            // The result is wrapped through the private constructor, so the provider decides its
            // measure.
            var result = new Distance(provider.OpAddition(
                first.Value, second.Value));

            return result;
        }

        /// <summary>
        /// Subtracts two <see cref="Distance"/> instances.
        /// </summary>
        /// <param name="first">The first <see cref="Distance"/>.</param>
        /// <param name="second">The second <see cref="Distance"/>.</param>
        /// <returns>
        /// A <see cref="Distance"/> whose overall offset corresponds to
        /// the difference in the overall offsets of first and second.
        /// </returns>
        [Pure]
        public static Distance Subtract(Distance first, Distance second)
        {
            var result = new Distance(provider.OpSubtraction(
                first.Value, second.Value));

            return result;
        }

        /// <summary>
        /// Multiply two <see cref="Distance"/> instances.
        /// </summary>
        /// <param name="first">The first <see cref="Distance"/>.</param>
        /// <param name="second">The second <see cref="Distance"/>.</param>
        /// <returns>
        /// A <see cref="Distance"/> whose overall offset corresponds to
        /// the product of the overall offsets of first and second.
        /// </returns>
        [Pure]
        public static Distance Multiply(Distance first, Distance second)
        {
            var result = new Distance(provider.OpMultiply(
                first.Value, second.Value));

            return result;
        }

        /// <summary>
        /// Divide two <see cref="Distance"/> instances.
        /// </summary>
        /// <param name="first">The first <see cref="Distance"/>.</param>
        /// <param name="second">The second <see cref="Distance"/>.</param>
        /// <returns>
        /// A <see cref="Distance"/> whose overall offset corresponds to
        /// the quotient of the overall offsets of first and second.
        /// </returns>
        [Pure]
        public static Distance Divide(Distance first, Distance second)
        {
            var result = new Distance(provider.OpDivision(
                first.Value, second.Value));

            return result;
        }

        /// <summary>
        /// Multiply a <see cref="Distance"/> by a <see cref="double"/>.
        /// </summary>
        /// <param name="distance">The <see cref="Distance"/>.</param>
        /// <param name="multiplier">
        /// A number to multiply the offset. Must be greater than zero.
        /// </param>
        /// <returns>
        /// A <see cref="Distance"/> whose overall offset corresponds to
        /// the result of the distance multiplied.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <paramref name="multiplier"/> is zero or negative.
        /// </exception>
        [Pure]
        public static Distance Multiply(Distance distance, double multiplier)
        {
            // This check runs at run time even without contract rewriting, so bad factors always
            // throw.
            if (multiplier <= 0)
                throw new ArgumentOutOfRangeException(
                    "multiplier", multiplier,
                    Resources.Exception_ArgumentIsNotPositive);
            // This marks the if-throw above as the method's contract precondition.
            Contract.EndContractBlock();

            var result = new Distance(provider.OpMultiply(
                distance.Value, multiplier));

            return result;
        }

        /// <summary>
        /// Multiply a <see cref="Distance"/> by a <see cref="double"/>.
        /// </summary>
        /// <param name="multiplier">
        /// A number to multiply the offset. Must be greater than zero.
        /// </param>
        /// <param name="distance">The <see cref="Distance"/> instance.</param>
        /// <returns>
        /// A <see cref="Distance"/> whose overall offset corresponds to
        /// the result of the distance multiplied.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <paramref name="multiplier"/> is zero or negative.
        /// </exception>
        [Pure]
        public static Distance Multiply(double multiplier, Distance distance)
        {
            if (multiplier <= 0)
                throw new ArgumentOutOfRangeException(
                    "multiplier", multiplier,
                    Resources.Exception_ArgumentIsNotPositive);
            Contract.EndContractBlock();

            // This argument order matches the other overload, so both give the same result.
            var result = new Distance(provider.OpMultiply(
                distance.Value, multiplier));

            return result;
        }

        /// <summary>
        /// Divide a <see cref="Distance"/> by a <see cref="double"/>.
        /// </summary>
        /// <param name="distance">The <see cref="Distance"/> instance.</param>
        /// <param name="divisor">
        /// A number to divide the offset. Must be greater than zero.
        /// </param>
        /// <returns>
        /// A <see cref="Distance"/> whose overall offset corresponds to
        /// the result of the distance divided.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <paramref name="divisor"/> is zero or negative.
        /// </exception>
        [Pure]
        public static Distance Divide(Distance distance, double divisor)
        {
            // Zero and negative divisors throw before any division happens.
            if (divisor <= 0)
                throw new ArgumentOutOfRangeException(
                    "divisor", divisor,
                    Resources.Exception_ArgumentIsNotPositive);
            Contract.EndContractBlock();

            var result = new Distance(provider.OpDivision(
                distance.Value, divisor));

            return result;
        }

#endregion

        #region Interface Members

        /// <summary>
        /// Gets a value indicating whether this instance is unknown.
        /// </summary>
        public bool IsUnknown
        {
            get
            {
                // A default(Distance) reports true here, because Value turns it into Unknown.
                bool result = provider.IsUnknown(Value);
                return result;
            }
        }

        /// <summary>
        /// Gets the value of the instance.
        /// </summary>
        /// <param name="measure">
        /// The measure to get the <see cref="Distance"/> value.
        /// </param>
        /// <returns>The value of the measure.</returns>
        [Pure]
        public double Get(IDistanceMeasure measure)
        {
            // The stored value is converted on each read, so DefineInCentimetre(150).Get(Metre)
            // gives 1.5.
            double result = provider.Get(Value, measure);
            return result;
        }

        /// <summary>
        /// Determines whether this instance and an object, which must also be a
        /// <see cref="Distance"/>  object, have the same value.
        /// </summary>
        /// <param name="other">The structure to compare with.</param>
        /// <returns>true if obj is a <see cref="Distance"/> and
        /// its value is the same as this instance; otherwise, false.</returns>
        [Pure]
        public bool Equals(Distance other)
        {
            // This delegates to the provider's Equals, which may differ from OpEquality used by
            // ==.
            bool result = provider.Equals(Value, other.Value);
            return result;
        }

        /// <summary>
        /// Determines whether this instance and an object, which must also be a
        /// <see cref="Distance"/> object, have the same value.
        /// </summary>
        /// <param name="obj">An object to compare.</param>
        /// <returns>true if obj is a <see cref="Distance"/> and its value is
        /// the same as this instance; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            // Any object that is not a Distance, null included, compares as not equal.
            bool result = (obj is Distance) ? Equals((Distance)obj) : false;
            return result;
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>A hash code.</returns>
        [Pure]
        public override int GetHashCode()
        {
            // Hashing goes through the provider so that it matches the provider's equality across
            // measures.
            int result = provider.GetHashCode(Value);
            return result;
        }

        /// <summary>
        /// Compares the current instance with another object of the same type
        /// and returns an integer that indicates whether the current instance
        /// precedes, follows, or occurs in the same position in the sort order
        /// as the other object.
        /// </summary>
        /// <param name="other">A structure to compare with this instance.</param>
        /// <returns>A value that indicates the relative order of the objects being
        /// compared. The return value has these meanings: Less than zero: This instance
        /// is less than value. Zero: This instance is equal to value. Greater than
        /// zero This instance is greater than value.</returns>
        [Pure]
        public int CompareTo(Distance other)
        {
            int result = provider.CompareTo(Value, other.Value);
            return result;
        }

        /// <summary>
        /// Get the value as a string.
        /// </summary>
        /// <returns>The value to be formatted.</returns>
        public override string ToString()
        {
            // With no format and no format provider, the provider's defaults are used.
            string result = provider.ToString(Value, null, null);
            Contract.Ensures(result != null);
            return result;
        }

        /// <summary>
        /// Determines if a value is valid in relation to a metric system. In other
        /// words, a value is only valid if it is possible to represent it in a specific
        /// metric system. A system like the metric system may represent any double
        /// value, even negative and seven hundred values that are lesser than the
        /// universe size in imaginary metres.
        /// </summary>
        /// <param name="measureValue">
        /// A value to test in common units of measurement.
        /// </param>
        /// <returns>true if the measure can represent the value; otherwise, false.</returns>
        [Pure]
        public static bool ValueIsValid(double measureValue)
        {
            // Validity is decided by the provider, and every distance measure relies on this
            // range.
            bool result = provider.ValueIsValid(measureValue);
            return result;
        }

        #endregion

        #region Measure methods

        /// <summary>
        /// Creates a new instance with the value measured in metre.
        /// </summary>
        /// <param name="measureValue">The value to be measured in metre.</param>
        /// <returns>A <see cref="Distance"/> instance measured in metre.</returns>
        public static Distance DefineInMetre(double measureValue)
        {
            // This check happens before construction, so an invalid number fails here and not
            // inside the constructor.
            Contract.Requires<ArgumentException>(
                DistanceMeasures.Metre.ValueIsValid(measureValue));

            var result = new Distance(measureValue, DistanceMeasures.Metre);
            return result;
        }

        /// <summary>
        /// Creates a new instance with the value measured in decimetre.
        /// </summary>
        /// <param name="measureValue">
        /// The value to be measured in decimetre.
        /// </param>
        /// <returns>
        /// A <see cref="Distance"/> instance measured in decimetre.
        /// </returns>
        public static Distance DefineInDecimetre(double measureValue)
        {
            Contract.Requires<ArgumentException>(
                DistanceMeasures.Decimetre.ValueIsValid(measureValue));

            var result = new Distance(measureValue, DistanceMeasures.Decimetre);
            return result;
        }

        /// <summary>
        /// Creates a new instance with the value measured in centimetre.
        /// </summary>
        /// <param name="measureValue">
        /// The value to be measured in centimetre.
        /// </param>
        /// <returns>
        /// A <see cref="Distance"/> instance measured in centimetre.
        /// </returns>
        public static Distance DefineInCentimetre(double measureValue)
        {
            Contract.Requires<ArgumentException>(
                DistanceMeasures.Centimetre.ValueIsValid(measureValue));

            var result = new Distance(measureValue, DistanceMeasures.Centimetre);
            return result;
        }

        /// <summary>
        /// Creates a new instance with the value measured in millimetre.
        /// </summary>
        /// <param name="measureValue">
        /// The value to be measured in millimetre.
        /// </param>
        /// <returns>
        /// A <see cref="Distance"/> instance measured in millimetre.
        /// </returns>
        public static Distance DefineInMillimetre(double measureValue)
        {
            Contract.Requires<ArgumentException>(
                DistanceMeasures.Millimetre.ValueIsValid(measureValue));

            var result = new Distance(measureValue, DistanceMeasures.Millimetre);
            return result;
        }
        #endregion
    }
}
