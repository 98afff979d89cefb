/*
 * Represents a non-negative distance as a value type that keeps the number and the measure it was
 * given in, and hands every comparison, arithmetic step, hash, text form and serialization step to
 * the single DistanceProvider instance. For comparisons, equality and hashing the provider first
 * converts both sides to metres, so values given in different measures compare by length. Zero
 * metres is the unknown distance, and it gets fixed answers from the comparison operators rather
 * than numeric ones. Binary and XML output store the number in metres, and reading always gives
 * back a metre value.
 */
namespace Raise.Measures
{
    using Raise.ObjectModel;
    using System;
    using System.Diagnostics.Contracts;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [Serializable]
    public struct Distance : IMeasureValue<IDistanceMeasure, double, Distance>, IEquatable<Distance>,
        IComparable<Distance>, IComparable, IFormattable, ISerializable, IXmlSerializable
    {
        /// <summary>
        /// Zero: a distance of zero metres is treated as unknown, not as a measured length.
        /// </summary>
        public const double UnknownValue = default(double);

        /// <summary>
        /// Declared before the fields that use it, because static field initializers run in textual
        /// order and the ones below call the provider.
        /// </summary>
        private static readonly DistanceProvider provider = DistanceProvider.Instance;

        /// <summary>
        /// Text built from the unknown value expressed in metres.
        /// </summary>
        public static readonly string UnknownString = provider.GetString(new DoubleMeasureValue<IDistanceMeasure>(UnknownValue, DistanceMeasures.Metre));

        public static readonly Distance Unknown = new Distance(new DoubleMeasureValue<IDistanceMeasure>(UnknownValue, DistanceMeasures.Metre));

        /// <summary>
        /// The provider's epsilon for distance is zero metres, so this value is also unknown.
        /// </summary>
        public static readonly Distance Epsilon = new Distance(provider.Epsilon);

        /// <summary>
        /// In default(Distance) this holds no measure, and the provider methods used below require
        /// a value that has one.
        /// </summary>
        private DoubleMeasureValue<IDistanceMeasure> value;

        private Distance(DoubleMeasureValue<IDistanceMeasure> value)
        {
            Contract.Requires(!value.IsDefault());

            this.value = value;
        }

        /// <summary>
        /// Every distance measure shown accepts only values of zero or more, so a negative number
        /// fails the second precondition.
        /// </summary>
        public Distance(double measureValue, IDistanceMeasure measure)
        {
            Contract.Requires<ArgumentNullException>(measure != null);
            Contract.Requires<ArgumentException>(measure.ValueIsValid(measureValue));

            this.value = new DoubleMeasureValue<IDistanceMeasure>(measureValue, measure);
        }

        private DoubleMeasureValue<IDistanceMeasure> Value
        {
            set
            {
                this.value = value;
            }
        }

        /// <summary>
        /// Restores the number written under the provider's serialization key and treats it as
        /// metres.
        /// </summary>
        private Distance(SerializationInfo info, StreamingContext context)
        {
            this.value = provider.SerializationConstructor(info);
        }

        private void setupForSerialization()
        {
            this.value = provider.GetDefault(this.value);
        }

        /// <summary>
        /// Converts to the default measure before writing, because only the bare number is stored:
        /// 250 cm is written as 2.5.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            provider.GetSerializationData(info, provider.GetDefault(this.value));
        }

        /// <summary>
        /// Returning null is allowed for IXmlSerializable when no schema is supplied.
        /// </summary>
        public XmlSchema GetSchema()
        {
            var result = default(XmlSchema);
            return result;
        }

        /// <summary>
        /// Text that cannot be parsed becomes the unknown value, and the result is always in
        /// metres.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            this.value = provider.ReadXml(reader);
        }

        /// <summary>
        /// Writes the number in metres, which matches what ReadXml assumes when reading.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            provider.WriteXml(writer, provider.GetDefault(this.value));
        }


        /// <summary>
        /// If either side is unknown the result is false, so Unknown == Unknown is false.
        /// </summary>
        public static bool operator ==(Distance first, Distance second)
        {
            bool result = provider.OpEquality(first.value, second.value);
            return result;
        }

        /// <summary>
        /// False when both sides are unknown, true when exactly one is unknown, otherwise a numeric
        /// comparison in metres.
        /// </summary>
        public static bool operator !=(Distance first, Distance second)
        {
            bool result = provider.OpInequality(first.value, second.value);
            return result;
        }

        /// <summary>
        /// An unknown left side with a known right side gives true, so unknown ranks below every
        /// known distance here.
        /// </summary>
        public static bool operator <(Distance first, Distance second)
        {
            bool result = provider.OpLessThan(first.value, second.value);
            return result;
        }

        public static bool operator <=(Distance first, Distance second)
        {
            bool result = provider.OpLessThanOrEqual(first.value, second.value);
            return result;
        }

        /// <summary>
        /// Only a known left side against an unknown right side gives true among the unknown cases.
        /// </summary>
        public static bool operator >(Distance first, Distance second)
        {
            bool result = provider.OpGreaterThan(first.value, second.value);
            return result;
        }

        public static bool operator >=(Distance first, Distance second)
        {
            bool result = provider.OpGreaterThanOrEqual(first.value, second.value);
            return result;
        }

        public static Distance operator +(Distance first, Distance second)
        {
            var result = Distance.Add(first, second);
            return result;
        }

        public static Distance operator -(Distance first, Distance second)
        {
            var result = Distance.Subtract(first, second);
            return result;
        }

        /// <summary>
        /// Both operands go to the provider's product method, and the result is wrapped as a new
        /// distance.
        /// </summary>
        public static Distance operator *(Distance first, Distance second)
        {
            var result = Distance.Multiply(first, second);
            return result;
        }

        public static Distance operator /(Distance first, Distance second)
        {
            var result = Distance.Divide(first, second);
            return result;
        }

        /// <summary>
        /// The multiplier must be positive; zero and negative numbers are refused.
        /// </summary>
        public static Distance operator *(Distance distance, double multiplier)
        {
            Contract.Requires(multiplier > 0);

            var result = Distance.Multiply(distance, multiplier);
            return result;
        }

        public static Distance operator *(double multiplier, Distance distance)
        {
            Contract.Requires(multiplier > 0);

            var result = Distance.Multiply(multiplier, distance);
            return result;
        }

        public static Distance operator /(Distance distance, double divisor)
        {
            Contract.Requires(divisor > 0);

            var result = Distance.Divide(distance, divisor);
            return result;
        }


        public override bool Equals(object obj)
        {
            // Any object that is not a Distance, null included, gives false.
            bool result = (obj is Distance) && this.Equals((Distance)obj);
            return result;
        }

        public override int GetHashCode()
        {
            // Hashes the metre value, so 1 m and 100 cm share a hash.
            var result = provider.GetHashCode(this.value);
            return result;
        }

        public override string ToString()
        {
            // An unknown value prints the shared unknown text; otherwise the number and short name
            // of the measure it was given in.
            var result = provider.ToString(this.value);
            return result;
        }


        public bool IsUnknown
        {
            get
            {
                // True when the length in metres is exactly zero.
                bool result = provider.IsUnknown(this.value);
                return result;
            }
        }


        /// <summary>
        /// Converts through metres to the requested measure: 2.5 m asked for in centimetres gives
        /// 250.
        /// </summary>
        [Pure]
        public double Get(IDistanceMeasure measure)
        {
            var result = provider.Get(this.value, measure);
            return result;
        }

        /// <summary>
        /// Both unknown gives false, and one unknown gives false; known values are compared with
        /// double.Equals in metres.
        /// </summary>
        [Pure]
        public bool Equals(Distance other)
        {
            bool result = provider.Equals(this.value, other.value);
            return result;
        }

        /// <summary>
        /// Both unknown gives 0, an unknown left side 1 and an unknown right side -1, so in sorting
        /// unknown follows every known distance.
        /// </summary>
        [Pure]
        public int CompareTo(Distance other)
        {
            var result = provider.CompareTo(this.value, other.value);
            return result;
        }

        [Pure]
        public int CompareTo(object obj)
        {
            if (!(obj is Distance))
            {
                // Null sorts before this value; any other non-Distance object sorts after it.
                var result = obj != null ? 1 : -1;
                return result;
            }
            else
            {
                var result = this.CompareTo((Distance)obj);
                return result;
            }
        }

        [Pure]
        public string ToString(string format)
        {
            var result = provider.ToString(this.value, format);
            return result;
        }

        /// <summary>
        /// The named argument leaves the format at its default of null.
        /// </summary>
        [Pure]
        public string ToString(IFormatProvider formatProvider)
        {
            var result = provider.ToString(this.value, formatProvider: formatProvider);
            return result;
        }

        [Pure]
        public string ToString(string format, IFormatProvider formatProvider)
        {
            var result = provider.ToString(this.value, format, formatProvider);
            return result;
        }

        [Pure]
        public static bool Equals(Distance first, Distance second)
        {
            bool result = first.Equals(second);
            return result;
        }

        [Pure]
        public static int Compare(Distance first, Distance second)
        {
            var result = first.CompareTo(second);
            return result;
        }

        /// <summary>
        /// Each arithmetic method passes the two inner values to the matching provider method and
        /// wraps its result.
        /// </summary>
        [Pure]
        public static Distance Add(Distance first, Distance second)
        {
            var value = provider.GetAdd(first.value, second.value);
            var result = new Distance(value);
            return result;
        }

        [Pure]
        public static Distance Subtract(Distance first, Distance second)
        {
            var value = provider.GetSubtract(first.value, second.value);
            var result = new Distance(value);
            return result;
        }

        [Pure]
        public static Distance Multiply(Distance first, Distance second)
        {
            var value = provider.GetMultiply(first.value, second.value);
            var result = new Distance(value);
            return result;
        }

        [Pure]
        public static Distance Divide(Distance first, Distance second)
        {
            var value = provider.GetDivide(first.value, second.value);
            var result = new Distance(value);
            return result;
        }

        [Pure]
        public static Distance Multiply(Distance distance, double multiplier)
        {
            Contract.Requires<ArgumentOutOfRangeException>(multiplier > 0);

            var value = provider.Multiply(distance.value, multiplier);
            var result = new Distance(value);
            return result;
        }

        [Pure]
        public static Distance Multiply(double multiplier, Distance distance)
        {
            Contract.Requires<ArgumentOutOfRangeException>(multiplier > 0);

            var value = provider.Multiply(multiplier, distance.value);
            var result = new Distance(value);
            return result;
        }

        [Pure]
        public static Distance Divide(Distance distance, double divisor)
        {
            Contract.Requires<ArgumentOutOfRangeException>(divisor > 0);

            var value = provider.Divide(distance.value, divisor);
            var result = new Distance(value);
            return result;
        }

        /// <summary>
        /// Checks the number against the metre rule, which accepts zero and above.
        /// </summary>
        [Pure]
        public static bool ValueIsValid(double measureValue)
        {
            bool result = DistanceMeasures.Metre.ValueIsValid(measureValue);
            return result;
        }

        /// <summary>
        /// Each DefineIn method keeps the number in the named measure without converting it;
        /// conversion happens only when the value is compared, hashed or read back with Get.
        /// </summary>
        public static Distance DefineInMetre(double measureValue)
        {
            Contract.Requires<ArgumentException>(DistanceMeasures.Metre.ValueIsValid(measureValue));

            var value = new DoubleMeasureValue<IDistanceMeasure>(measureValue, DistanceMeasures.Metre);
            var result = new Distance(value);
            return result;
        }

        public static Distance DefineInDecimetre(double measureValue)
        {
            Contract.Requires<ArgumentException>(DistanceMeasures.Decimetre.ValueIsValid(measureValue));

            var value = new DoubleMeasureValue<IDistanceMeasure>(measureValue, DistanceMeasures.Decimetre);
            var result = new Distance(value);
            return result;
        }

        /// <summary>
        /// DefineInCentimetre(250) stores 250 in centimetres, which equals DefineInMetre(2.5).
        /// </summary>
        public static Distance DefineInCentimetre(double measureValue)
        {
            Contract.Requires<ArgumentException>(DistanceMeasures.Centimetre.ValueIsValid(measureValue));

            var value = new DoubleMeasureValue<IDistanceMeasure>(measureValue, DistanceMeasures.Centimetre);
            var result = new Distance(value);
            return result;
        }

        public static Distance DefineInMillimetre(double measureValue)
        {
            Contract.Requires<ArgumentException>(DistanceMeasures.Millimetre.ValueIsValid(measureValue));

            var value = new DoubleMeasureValue<IDistanceMeasure>(measureValue, DistanceMeasures.Millimetre);
            var result = new Distance(value);
            return result;
        }
    }
}
