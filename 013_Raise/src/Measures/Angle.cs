/*
 * Angle value type that wraps a DoubleMeasureValue<IAngleMeasure> and is built from a double
 * together with an IAngleMeasure, such as AngleMeasures.Radian or AngleMeasures.Degree. It
 * supports binary and XML serialization, equality and ordering, arithmetic with another angle or
 * with a positive scalar, normalization, and formatted text. The == and != operators forward to a
 * shared static AngleProvider, and named static methods mirror the operators. Inside this file, T,
 * V and M are aliases for Angle, Double and IAngleMeasure.
 */
namespace Raise.Measures {
    using System;
    using System.Diagnostics.Contracts;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Raise.ObjectModel;
    using T = Angle;
    using V = System.Double;
    using M = IAngleMeasure;
    #pragma warning restore 1591

    /// <summary>
    /// Also implements ISerializable, so binary serialization goes through GetObjectData and the
    /// private (SerializationInfo, StreamingContext) constructor instead of copying fields
    /// directly.
    /// </summary>
    [Serializable]
    public struct Angle : IMeasureValue<M, V, T>, IEquatable<T>, IComparable<T>, IComparable,
        IFormattable, ISerializable, IXmlSerializable {
    #pragma warning restore 1591

        public const V UnknownValue = 0;

        /// <summary>
        /// The only instance field. The equality operators read it from both operands, and
        /// default(Angle) leaves it at its own default value.
        /// </summary>
        private DoubleMeasureValue<IAngleMeasure> value;

        /// <summary>
        /// Static provider shared by every Angle. The == and != operators hand it the wrapped
        /// values of both operands.
        /// </summary>
        private static readonly AngleProvider provider;

        /// <summary>
        /// Provide string to show unknown value.
        /// </summary>
        public static readonly String UnknownString;
        /// <summary>
        /// Provide unknown value.
        /// </summary>
        public static readonly Angle Unknown;
        /// <summary>
        /// Provide the minimal positive value of <see cref="Angle"/>.
        /// </summary>
        public static readonly Angle Epsilon;
        /// <summary>
        /// Provide the full turn.
        /// </summary>
        public static readonly Angle FullTurn;


        #region Constructors and Helpers

        /// <summary>
        /// Private wrapping constructor that refuses a default inner value, so no Angle built
        /// through it wraps a default DoubleMeasureValue.
        /// </summary>
        private Angle(DoubleMeasureValue<IAngleMeasure> value) {
            Contract.Requires(!value.IsDefault(), "!value.IsDefault()");
            this.value = value;
        }

        /// <summary>
        /// A null measure throws ArgumentNullException, and a value the measure rejects throws
        /// ArgumentException. As in any struct constructor, every field must be assigned before the
        /// constructor returns.
        /// </summary>
        public Angle(V measureValue, M measure) {
            Contract.Requires<ArgumentNullException>(measure != null, "measure != null");
            Contract.Requires<ArgumentException>(measure.ValueIsValid(measureValue), "measure.ValueIsValid(measureValue)");
            this.value = default(DoubleMeasureValue<IAngleMeasure>);
        }

        private DoubleMeasureValue<IAngleMeasure> Value {
            set { }
        }
        #endregion

        #region Serialization
      

        /// <summary>
        /// Deserialization constructor the runtime calls for ISerializable types. Being private
        /// keeps it out of the public API.
        /// </summary>
        private Angle(SerializationInfo info, StreamingContext context) {
            this.value = default(DoubleMeasureValue<IAngleMeasure>);
        }

        private void setupForSerialization() {
        }

        /// <summary>
        /// Demands the SerializationFormatter permission from callers, so code without that
        /// permission cannot pull an angle's serialized data.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context) {
        }

        /// <summary>
        /// The IXmlSerializable members: ReadXml and WriteXml define how an angle appears in XML.
        /// </summary>
        public XmlSchema GetSchema() {
            return null;
        }

        public void ReadXml(XmlReader reader) {
        }

        public void WriteXml(XmlWriter writer) {
        }

        #endregion

        #region Comparison Operators

        /// <summary>
        /// Equality is decided by the provider, not here. != is a separate provider call rather
        /// than the negation of ==.
        /// </summary>
        public static bool operator ==(T first, T second) {
            return provider.OpEquality(first.value, second.value);
        }

        public static bool operator !=(T first, T second) {
            return provider.OpInequality(first.value, second.value);
        }

        public static bool operator <(T first, T second) {
            return false;
        }

        public static bool operator <=(T first, T second) {
            return false;
        }

        public static bool operator >(T first, T second) {
            return false;
        }

        public static bool operator >=(T first, T second) {
            return false;
        }
        #endregion

        #region Arithmetic Operators

        /// <summary>
        /// Angle-with-angle arithmetic. Add, Subtract, Multiply and Divide further down are the
        /// named counterparts.
        /// </summary>
        public static T operator +(T first, T second) {
            return default(T);
        }

        public static T operator -(T first, T second) {
            return default(T);
        }

        public static T operator *(T first, T second) {
            return default(T);
        }

        public static T operator /(T first, T second) {
            return default(T);
        }

        /// <summary>
        /// The scalar operators accept only a strictly positive factor, so 0, negative values and
        /// NaN all fail multiplier &gt; 0. These operators use plain Contract.Requires, whereas the
        /// named Multiply and Divide throw ArgumentOutOfRangeException.
        /// </summary>
        public static T operator *(T angle, V multiplier) {
            Contract.Requires(multiplier > 0, "multiplier > 0");
            return default(T);
        }
        /// <summary>
        /// Operand-swapped form with the same strictly positive precondition.
        /// </summary>
        public static T operator *(V multiplier, T angle) {
            Contract.Requires(multiplier > 0, "multiplier > 0");
            return default(T);
        }

        /// <summary>
        /// The divisor must be greater than zero, which also rules out division by zero and
        /// negative divisors.
        /// </summary>
        public static T operator /(T angle, V divisor) {
            Contract.Requires(divisor > 0, "divisor > 0");

            return default(T);
        }

        #endregion

      
        /// <summary>
        /// Marked [Pure], so it must not alter this instance. The normalized angle comes back as a
        /// separate value.
        /// </summary>
        [Pure]
        public T GetNormalized() {
            return default(T);
        }

        public override bool Equals(object obj) {
            return false;
        }

        public override int GetHashCode() {
            return 0;
        }

        public override string ToString() {
            return null;
        }

        #region IMeasureValue<V, T> interface implementation

        #pragma warning disable 1591

        public Boolean IsUnknown {
            get { return false; }
        }

        /// <summary>
        /// Marked [Pure]. Returns a double for the angle in the measure passed in.
        /// </summary>
        [Pure]
        public V Get(M measure) {
            return default(V);
        }

        [Pure]
        public Boolean Equals(T other) {
            return false;
        }

        [Pure]
        public Int32 CompareTo(T other) {
            return 0;
        }

        [Pure]
        public Int32 CompareTo(object obj) {
            return 0;
        }

        [Pure]
        public String ToString(String format) {
            return null;
        }

        [Pure]
        public String ToString(IFormatProvider formatProvider) {
            return null;
        }

        [Pure]
        public String ToString(String format, IFormatProvider formatProvider) {
            return null;
        }

        /// <summary>
        /// Static counterparts of the instance Equals and CompareTo, taking both angles as
        /// arguments.
        /// </summary>
        [Pure]
        public static Boolean Equals(T first, T second) {
            return false;
        }

        [Pure]
        public static Int32 Compare(T first, T second) {
            return 0;
        }

        [Pure]
        public static T Add(T first, T second) {
            return default(T);
        }

        [Pure]
        public static T Subtract(T first, T second) {
            return default(T);
        }

        [Pure]
        public static T Multiply(T first, T second) {
            return default(T);
        }

        [Pure]
        public static T Divide(T first, T second) {
            return default(T);
        }

        /// <summary>
        /// Named scalar multiplication. A multiplier of zero or less throws
        /// ArgumentOutOfRangeException, so Multiply(angle, -2.0) throws, while Multiply(angle, 0.5)
        /// passes the check.
        /// </summary>
        [Pure]
        public static T Multiply(T angle, V multiplier) {
            Contract.Requires<ArgumentOutOfRangeException>(multiplier > 0, "multiplier > 0");
            return default(T);
        }
        [Pure]
        public static T Multiply(V multiplier, T angle) {
            Contract.Requires<ArgumentOutOfRangeException>(multiplier > 0, "multiplier > 0");
            return default(T);
        }

        [Pure]
        public static T Divide(T angle, V divisor) {
            // Named scalar division. A divisor of zero or less throws ArgumentOutOfRangeException.
            Contract.Requires<ArgumentOutOfRangeException>(divisor > 0, "divisor > 0");
            return default(T);
        }

        /// <summary>
        /// Static validity check on a raw double, alongside the per-measure ValueIsValid checks
        /// that the constructor and factories use.
        /// </summary>
        [Pure]
        public static Boolean ValueIsValid(V measureValue) {
            return false;
        }

        #pragma warning restore 1591
        #endregion


        #region Factory Methods

        /// <summary>
        /// Factory for a value in radians. The accepted range is whatever
        /// AngleMeasures.Radian.ValueIsValid allows, and a rejected value throws ArgumentException.
        /// </summary>
        public static T DefineInRadian(V measureValue) {
            Contract.Requires<ArgumentException>(AngleMeasures.Radian.ValueIsValid(measureValue),
                "AngleMeasures.Radian.ValueIsValid(measureValue)");

            return default(T);
        }

        /// <summary>
        /// Factory for a value in degrees, checked by AngleMeasures.Degree.ValueIsValid in the same
        /// way as the radian factory.
        /// </summary>
        public static T DefineInDegree(V measureValue) {
            Contract.Requires<ArgumentException>(AngleMeasures.Degree.ValueIsValid(measureValue),
                "AngleMeasures.Degree.ValueIsValid(measureValue)");

            return default(T);
        }
        #endregion
    }
}
