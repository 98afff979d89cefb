using System;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Ralsavel.ObjectModel;
using SelreNor.Raise.ObjectModel;
using SelreNor.Raise.Properties;
using SelreNor.Raise.Utilities;
using IFormatProvider = System.IFormatProvider;

namespace SelreNor.Raise.Measures
{
	/// <summary>
	/// An angle, based on a user-definable measure of angles such as degree or radian.
	/// </summary>
	[Serializable]
	public struct Angle : IMeasureValue<IAngleMeasure, double, Angle>, IEquatable<Angle>, IComparable<Angle>, IComparable, IFormattable, ISerializable, IXmlSerializable
	{
		/// <summary>When a method uses this value, an unknown angle is encountered.</summary>
		public const double UnknownValue = 0;

		/// <summary>
		/// Declared before the other static fields because static initializers run in textual
		/// order, and UnknownString, Unknown and Epsilon read from provider.
		/// </summary>
		private static readonly AngleProvider provider = Singleton<AngleProvider>.Instance;

		/// <summary>A string representing an unknown angle.</summary>
		public static readonly string UnknownString = provider.UnknownString;
		/// <summary>Unknown value.</summary>
		public static readonly Angle Unknown = new Angle(provider.Unknown);
		/// <summary>Smallest angle greater than zero.  Due to rounding errors, adding <b>Epsilon</b> to zero multiple times may result in a sum still equal to zero.</summary>
		public static readonly Angle Epsilon = new Angle(provider.Epsilon);
		/// <summary>An angle of 360°.</summary>
		public static readonly Angle FullTurn = DefineInDegree(360);

		#region Fields

		// Backing store for the measure value and its measure.
		DoubleMeasureValue<IAngleMeasure>  value;
		#endregion

		#region Constructor helpers
		/// <summary>
		/// Wraps an already built measure value without checking it against the measure. The
		/// arithmetic and normalizing methods use it to return the provider's results unchanged.
		/// </summary>
		Angle(DoubleMeasureValue<IAngleMeasure> value)
		{
			this.value = value;
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Defines an angle for a specified <paramref name="measureValue">value</paramref>
		/// based on a user-defined <paramref name="measure"/> such as degree or radian.
		/// </summary>
		public Angle(double measureValue, IAngleMeasure measure)
		{
			// Both checks run before the field is assigned, so a constructed angle never holds a
			// measure value that its measure rejects.
			if (measure == null)
				throw new ArgumentNullException("measure");
			if (!measure.ValueIsValid(measureValue))
				throw new ArgumentException("measureValue");
			this.value = new DoubleMeasureValue<IAngleMeasure>(measureValue, measure);
		}
		#endregion

		#region Properties
		// Implementation detail for performance reasons:
		// Takes advantage of the fact that the default value of this structure equals a standard radian angle = 0.
		// For this reason we can delay the assignment of the default parameters, which should speed up mass computations.
		// The default parameters will get assigned when the "Measure" property is needed (at the latest).
		DoubleMeasureValue<IAngleMeasure> Value
		{
			// Entry from outside of the current instance, ensure the AngleProvider's members [Value.Measure] are intialized with default values and are not null.
			get
			{
				// A default(Angle) never went through a constructor. The first read through this
				// property swaps it for provider.Unknown, so a default instance behaves as an
				// unknown angle. Inside a struct, this assignment only changes the instance the
				// getter runs on.
				if (value.IsDefault())
					value = provider.Unknown;
				return value;
			}
			set
			{
				this.value = value;
			}
		}
		#endregion

		#region ObjectInvariant
		[ContractInvariantMethod]
		void ObjectInvariant()
		{
			Contract.Invariant(value.Measure != null, "Value.Measure must not be null");
		}
		#endregion

		#region De/Serialization
		#region Binary De/Serialization
		/// <summary>
		/// Initializes a new instance based on the content of a provided <param name="info">serialization data store</param>.
		/// </summary>
		Angle(SerializationInfo info, StreamingContext context)
		{
			// The provider reads back exactly what GetSerializationData stored, so both sides must
			// keep the same entry names.
			this.value = provider.SerializationConstructor(info);
		}

		// Copy any properties that are equal to default into the fields
		void setupForSerialization()
		{
			// Unknown angles are written exactly as they are. Any other angle is first replaced by
			// provider.GetDefault, and the binary and XML writers then both use the replaced
			// value.
			if (!provider.IsUnknown(Value))
				Value = provider.GetDefault(Value);
		}

		/// <summary>
		/// Populates a provided <paramref name="info">serialization data store</paramref> with the data needed to serialize the target object.
		/// </summary>
		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Copy any Value.Measure == default into the fields
			setupForSerialization();

			// assign to SerializationInfo
			provider.GetSerializationData(info, Value);
		}
		#endregion

		#region Xml De/Serialization
		/// <see cref="IXmlSerializable.GetSchema"/>
		public XmlSchema GetSchema()
		{
			// IXmlSerializable expects null here. Schemas are supplied by other means.
			return null;
		}

		/// <see cref="IXmlSerializable.ReadXml"/>
		public void ReadXml(XmlReader reader)
		{
			// Overwrites the whole value, measure included, with whatever the provider reads. This
			// instance's earlier contents play no part.
			Value = provider.ReadXml(reader);
		}

		/// <see cref="IXmlSerializable.WriteXml"/>
		public void WriteXml(XmlWriter writer)
		{
			// Copy any Value.Measure == default into the fields
			setupForSerialization();

			provider.WriteXml(writer, Value);
		}
		#endregion
		#endregion

		#region Operators
		/// <summary>Returns true if the angle <paramref name="first"/> equals <paramref name="second"/>.</summary>
		public static bool operator ==(Angle first, Angle second)
		{
			// == and static Equals go through provider.OpEquality, != goes through
			// provider.OpInequality, and the instance Equals(Angle) goes through provider.Equals.
			// A change to one of these provider routines does not carry over to the others.
			return Equals(first, second);
		}

		/// <summary>Returns true if the angle <paramref name="first"/> does not equal <paramref name="second"/>.</summary>
		public static bool operator !=(Angle first, Angle second)
		{
			return provider.OpInequality(first.Value, second.Value);
		}

		/// <summary>Returns <b>true</b> if the angle <paramref name="first"/> is less than <paramref name="second"/>.</summary>
		public static bool operator <(Angle first, Angle second)
		{
			return provider.OpLessThan(first.Value, second.Value);
		}

		/// <summary>Returns <b>true</b> if the angle <paramref name="first"/> is less than or equal to <paramref name="second"/>.</summary>
		public static bool operator <=(Angle first, Angle second)
		{
			return provider.OpLessThanOrEqual(first.Value, second.Value);
		}

		/// <summary>Returns <b>true</b> if the angle <paramref name="first"/> is greater than <paramref name="second"/>.</summary>
		public static bool operator >(Angle first, Angle second)
		{
			return provider.OpGreaterThan(first.Value, second.Value);
		}

		/// <summary>Returns <b>true</b> if the angle <paramref name="first"/> is greater than or equal to <paramref name="second"/>.</summary>
		public static bool operator >=(Angle first, Angle second)
		{
			return provider.OpGreaterThanOrEqual(first.Value, second.Value);
		}

		/// <summary>Returns the sum of two angles.</summary>
		public static Angle operator +(Angle first, Angle second)
		{
			return Add(first, second);
		}

		/// <summary>Returns the difference between two angles.</summary>
		public static Angle operator -(Angle first, Angle second)
		{
			return Subtract(first, second);
		}

		/// <summary>Returns the product of two angles.</summary>
		public static Angle operator *(Angle first, Angle second)
		{
			return Multiply(first, second);
		}

		/// <summary>Returns the quotient of two angles.</summary>
		public static Angle operator /(Angle first, Angle second)
		{
			return Divide(first, second);
		}

		/// <summary>Returns the product of an angle and a positive real value.</summary>
		/// <remarks>This operator provides a shortcut to doing manual unit conversions.</remarks>
		public static Angle operator *(Angle angle, double multiplier)
		{
			return Multiply(angle, multiplier);
		}

		/// <summary>Returns the product of a real value and a positive angle.</summary>
		/// <remarks>This operator provides a shortcut to doing manual unit conversions.</remarks>
		public static Angle operator *(double multiplier, Angle angle)
		{
			return Multiply(multiplier, angle);
		}

		/// <summary>Returns the quotient of an angle and a positive real value.</summary>
		/// <remarks>This operator provides a shortcut to doing manual unit conversions.</remarks>
		public static Angle operator /(Angle angle, double divisor)
		{
			return Divide(angle, divisor);
		}
		#endregion

		#region Methods
		/// <summary>Returns this angle normalized to its equivalent with a positive value between 0° and 360°.</summary>
		/// <remarks>Angle.Normalized does not normalize unknown angles and returns <see cref="Unknown"/>.</remarks>
		public Angle GetNormalized()
		{
			// The provider decides the 0° to 360° range. For an unknown angle the summary above
			// says the result stays Unknown.
			return new Angle(provider.GetNormalized(Value));
		}
		#endregion

		#region Object Overrides
		/// <summary>Returns true if the angle <paramref name="obj"/> equals this instance.</summary>
		public override bool Equals(object obj)
		{
			// Null, and boxed values of any other type, are never equal to an angle. The cast then
			// calls the instance Equals(Angle), not the static overload.
			if (!(obj is Angle))
				return false;
			return Equals((Angle) obj);
		}

		/// <summary>Returns the unchecked hash code (no overflow) for this instance.</summary>
		public override int GetHashCode()
		{
			// Must stay consistent with provider.Equals, which Equals(object) uses, so that equal
			// angles land in the same hash bucket.
			return provider.GetHashCode(Value);
		}

		/// <summary>Returns a string representation of this instance.</summary>
		public override string ToString()
		{
			return provider.ToString(Value, null, null);
		}
		#endregion

		#region IMeasureValue<Measure, ValueType, MeasureValue> implementation
		/// <see cref="IMeasureValue{Measure,ValueType,MeasureValue}.IsUnknown"/>
		public bool IsUnknown
		{
			get { return provider.IsUnknown(Value); }
		}

		/// <see cref="IMeasureValue{Measure,ValueType,MeasureValue}.Get"/>
		public double Get(IAngleMeasure measure)
		{
			return provider.Get(Value, measure);
		}
		#endregion

		#region Comparable<Angle> implementation
		/// <see cref="IThreeValued{T}.Equals(T other)"/>
		public bool Equals(Angle other)
		{
			return provider.Equals(Value, other.Value);
		}

		/// <see cref="IThreeValued{T}.CompareTo(T other)"/>
		public int CompareTo(Angle other)
		{
			return provider.CompareTo(Value, other.Value);
		}
		#endregion

		#region Comparable implementation
		/// <see cref="IThreeValued.CompareTo"/>
		public int CompareTo(object obj)
		{
			// Null and non-angle objects sort before every angle, following the IComparable
			// convention for null.
			if (!(obj is Angle))
				return 1;
			return CompareTo((Angle) obj);
		}
		#endregion

		#region StringFormattable<Angle> implementation
		/// <see cref="IFormattableByString.ToString(string format)"/>
		public string ToString(string format)
		{
			return provider.ToString(Value, format, null);
		}

		/// <see cref="IFormattableByFormatProvider.ToString(IFormatProvider formatProvider)"/>
		public string ToString(IFormatProvider formatProvider)
		{
			return provider.ToString(Value, null, formatProvider);
		}

		/// <see cref="IFormattableByStringAndFormatProvider.ToString(string format, IFormatProvider formatProvider)"/>
		public string ToString(string format, IFormatProvider formatProvider)
		{
			return provider.ToString(Value, format, formatProvider);
		}
		#endregion

		#region Static arithmatic, comparison, and convertion methods
		/// <summary>Returns <b>true</b> if the angle <paramref name="first"/> equals <paramref name="second"/>.</summary>
		public static bool Equals(Angle first, Angle second)
		{
			return provider.OpEquality(first.Value, second.Value);
		}

		/// <summary>Returns a three-state integer result of comparing two angles.</summary>
		/// <param name="first">First angle to compare.</param>
		/// <param name="second">Second angle to compare.</param>
		/// <returns>
		/// <list type="table">
		/// <item><term><b>Less than zero</b></term><description><paramref name="first"/> is less than <paramref name="second"/>.</description></item>
		/// <item><term><b>Zero</b></term><description><paramref name="first"/> equals <paramref name="second"/>.</description></item>
		/// <item><term><b>Greater than zero</b></term><description><paramref name="first"/> is greater than <paramref name="second"/>.</description></item>
		/// </list>
		/// </returns>
		public static int Compare(Angle first, Angle second)
		{
			return provider.CompareTo(first.Value, second.Value);
		}

		/// <summary>Returns the sum of the two angles <paramref name="first"/> and <paramref name="second"/>.</summary>
		public static Angle Add(Angle first, Angle second)
		{
			// Operands may use different measures. The provider combines them, and the result is
			// wrapped without the constructor's validity check.
			return new Angle(provider.OpAddition(first.Value, second.Value));
		}

		/// <summary>Returns the difference between the angle <paramref name="first"/> and <paramref name="second"/>.</summary>
		public static Angle Subtract(Angle first, Angle second)
		{
			return new Angle(provider.OpSubtraction(first.Value, second.Value));
		}

		/// <summary>Returns the product of the angle <paramref name="first"/> and <paramref name="second"/>.</summary>
		public static Angle Multiply(Angle first, Angle second)
		{
			return new Angle(provider.OpMultiply(first.Value, second.Value));
		}

		/// <summary>Returns the quotient of the angle <paramref name="first"/> and <paramref name="second"/>.</summary>
		public static Angle Divide(Angle first, Angle second)
		{
			return new Angle(provider.OpDivision(first.Value, second.Value));
		}

		/// <summary>Returns the product of an angle and a positive real value.</summary>
		/// <remarks>This method provides a shortcut to doing manual unit conversions.</remarks>
		public static Angle Multiply(Angle angle, double multiplier)
		{
			// Zero and negative multipliers throw. NaN is not caught by this comparison, because
			// NaN <= 0 is false, and goes on to the provider.
			if (multiplier <= 0)
				throw new ArgumentOutOfRangeException("multiplier", multiplier, Resources.Exception_ArgumentIsNotPositive);
			return new Angle(provider.OpMultiply(angle.Value, multiplier));
		}

		/// <summary>Returns the product of an angle and a positive real value.</summary>
		/// <remarks>This method provides a shortcut to doing manual unit conversions.</remarks>
		public static Angle Multiply(double multiplier, Angle angle)
		{
			// Same rule as the other overload. Only the argument order differs, and the provider
			// receives the angle first in both.
			if (multiplier <= 0)
				throw new ArgumentOutOfRangeException("multiplier", multiplier, Resources.Exception_ArgumentIsNotPositive);
			return new Angle(provider.OpMultiply(angle.Value, multiplier));
		}

		/// <summary>Returns the quotient of an angle and a positive real value.</summary>
		/// <remarks>This method provides a shortcut to doing manual unit conversions.</remarks>
		public static Angle Divide(Angle angle, double divisor)
		{
			// A divisor of 0 is rejected here, so a double division by zero never reaches the
			// provider through this overload. NaN passes this check.
			if (divisor <= 0)
				throw new ArgumentOutOfRangeException("divisor", divisor, Resources.Exception_ArgumentIsNotPositive);
			return new Angle(provider.OpDivision(angle.Value, divisor));
		}
		#endregion

		#region Static support methods
		/// <summary>Indicates whether a specified value represents a valid angle.</summary>
		public static bool ValueIsValid(double measureValue)
		{
			return provider.ValueIsValid(measureValue);
		}
		#endregion

		#region Facilitators

		/// <summary>Defines an angle in radian measure angles.</summary>
		public static Angle DefineInRadian(double measureValue)
		{
			// The public constructor repeats this check. This one fails before the constructor is
			// entered.
			if (!AngleMeasures.Radian.ValueIsValid(measureValue))
				throw new ArgumentException("measureValue");
			return new Angle(measureValue, AngleMeasures.Radian);
		}

		/// <summary>Defines an angle in degree measure angles.</summary>
		public static Angle DefineInDegree(double measureValue)
		{
			if (!AngleMeasures.Degree.ValueIsValid(measureValue))
				throw new ArgumentException("measureValue");
			return new Angle(measureValue, AngleMeasures.Degree);
		}
		#endregion
	}
}
