using System;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using Ralsavel.ObjectModel;
using Raise.Properties;

namespace Raise.Measures
{
	/// <summary>
	///   Represents an angle.
	/// </summary>
	[Serializable]
	public struct Angle : ObjectModel.IMeasureValue<IAngleMeasure, double, Angle>, IEquatable<Angle>, IComparable<Angle>, IComparable, IFormattable, ISerializable, IXmlSerializable
	{
		#region Constants

		/// <summary>
		///   The value of an unknown angle.
		/// </summary>
		public const double UnknownValue = 0d;

		#endregion
		#region Fields

		/// <summary>
		/// The provider has to be initialized before the static fields below, which read from it.
		/// Static fields initialize in textual order, so this one must stay first.
		/// </summary>
		private static readonly AngleProvider provider = Singleton<AngleProvider>.Instance;

		/// <summary>
		///   The string representation of an unknown angle.
		/// </summary>
		public static readonly string UnknownString = provider.UnknownString;
		/// <summary>
		///   The unknown angle.
		/// </summary>
		public static readonly Angle Unknown = new Angle(provider.Unknown);
		/// <summary>
		///   The smallest significant angle.
		/// </summary>
		public static readonly Angle Epsilon = new Angle(provider.Epsilon);
		/// <summary>
		///   The full turn angle.
		/// </summary>
		public static readonly Angle FullTurn = DefineInDegree(360d);

		/// <summary>
		/// A default Angle struct holds a default value here, and the Value getter swaps it for
		/// Unknown on first read.
		/// </summary>
		private DoubleMeasureValue<IAngleMeasure> value;

		#endregion
		#region Constructors

		/// <summary>
		///   Initializes a new instance of the <see cref="Angle"/> structure.
		/// </summary>
		/// <param name="value">The measure value.</param>
		private Angle(DoubleMeasureValue<IAngleMeasure> value)
		{
			// Only internal callers use this constructor, and they must pass a value that carries
			// a measure.
			Contract.Requires(!value.IsDefault());

			this.value = value;
		}
		/// <summary>
		///   Initializes a new instance of the <see cref="Angle"/> structure.
		/// </summary>
		/// <param name="measureValue">The value in the specified measure.</param>
		/// <param name="measure">The measure of the value.</param>
		/// <exception cref="ArgumentNullException"><paramref name="measure"/> is <see langword="null"/>.</exception>
		/// <exception cref="ArgumentException"><paramref name="measureValue"/> is not valid for the measure.</exception>
		public Angle(double measureValue, IAngleMeasure measure)
		{
			if (measure == null) throw new ArgumentNullException("measure");
			if (!measure.ValueIsValid(measureValue)) throw new ArgumentException("measureValue");
			Contract.EndContractBlock();

			this.value = new DoubleMeasureValue<IAngleMeasure>(measureValue, measure);
		}
		/// <summary>
		///   Initializes a new instance of the <see cref="Angle"/> structure from serialized data.
		/// </summary>
		/// <param name="info">The serialized data.</param>
		/// <param name="context">The serialization context.</param>
		private Angle(SerializationInfo info, StreamingContext context)
		{
			// Rebuilds the value entirely from the provider's serialized form.
			this.value = provider.SerializationConstructor(info);
		}

		#endregion
		#region Properties

		/// <summary>
		///   Gets or sets the measure value.
		/// </summary>
		/// <value>The measure value.</value>
		private DoubleMeasureValue<IAngleMeasure> Value
		{
			get
			{
				// A default-constructed Angle behaves as Unknown. On a copy this repair only
				// changes that copy.
				if (this.value.IsDefault())
					this.value = provider.Unknown;

				var result = this.value;

				Contract.Ensures(!result.IsDefault());

				return result;
			}
			set
			{
				this.value = value;
			}
		}
		/// <summary>
		///   Gets a value indicating whether this angle is unknown.
		/// </summary>
		/// <value><see langword="true"/> if this angle is unknown; otherwise <see langword="false"/>.</value>
		public bool IsUnknown
		{
			get
			{
				var result = provider.IsUnknown(Value);

				return result;
			}
		}

		#endregion
		#region Operators

		public static bool operator ==(Angle first, Angle second)
		{
			// Equality goes through OpEquality, while inequality goes through OpInequality, so
			// both depend on the provider keeping them consistent.
			var result = Equals(first, second);

			return result;
		}
		public static bool operator !=(Angle first, Angle second)
		{
			var result = provider.OpInequality(first.Value, second.Value);

			return result;
		}
		public static bool operator <(Angle first, Angle second)
		{
			var result = provider.OpLessThan(first.Value, second.Value);

			return result;
		}
		public static bool operator <=(Angle first, Angle second)
		{
			var result = provider.OpLessThanOrEqual(first.Value, second.Value);

			return result;
		}
		public static bool operator >(Angle first, Angle second)
		{
			var result = provider.OpGreaterThan(first.Value, second.Value);

			return result;
		}
		public static bool operator >=(Angle first, Angle second)
		{
			var result = provider.OpGreaterThanOrEqual(first.Value, second.Value);

			return result;
		}
		public static Angle operator +(Angle first, Angle second)
		{
			var result = Add(first, second);

			return result;
		}
		public static Angle operator -(Angle first, Angle second)
		{
			var result = Subtract(first, second);

			return result;
		}
		public static Angle operator *(Angle first, Angle second)
		{
			var result = Multiply(first, second);

			return result;
		}
		public static Angle operator /(Angle first, Angle second)
		{
			var result = Divide(first, second);

			return result;
		}
		public static Angle operator *(Angle angle, double multiplier)
		{
			// The operator repeats the positive-multiplier rule that Multiply enforces by
			// throwing.
			Contract.Requires(multiplier > 0);

			var result = Multiply(angle, multiplier);

			return result;
		}
		public static Angle operator *(double multiplier, Angle angle)
		{
			Contract.Requires(multiplier > 0);

			var result = Multiply(multiplier, angle);

			return result;
		}
		public static Angle operator /(Angle angle, double divisor)
		{
			Contract.Requires(divisor > 0);

			var result = Divide(angle, divisor);

			return result;
		}

		#endregion
		#region Methods

		private void setupForSerialization()
		{
			// Before writing, a known value is converted to the default measure, so the stored
			// form is always in one unit. Unknown is written as it stands.
			if (!provider.IsUnknown(Value))
				Value = provider.GetDefault(Value);
		}

		/// <summary>
		///   Populates the serialization info with the data needed to serialize this angle.
		/// </summary>
		/// <param name="info">The serialization info to populate.</param>
		/// <param name="context">The serialization context.</param>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			setupForSerialization();
			provider.GetSerializationData(info, Value);
		}
		/// <summary>
		///   Returns no schema.
		/// </summary>
		/// <returns><see langword="null"/>.</returns>
		public XmlSchema GetSchema()
		{
			// IXmlSerializable expects null here.
			XmlSchema result = null;

			return result;
		}
		/// <summary>
		///   Reads this angle from its XML representation.
		/// </summary>
		/// <param name="reader">The XML reader.</param>
		public void ReadXml(XmlReader reader)
		{
			Value = provider.ReadXml(reader);
		}
		/// <summary>
		///   Writes this angle into its XML representation.
		/// </summary>
		/// <param name="writer">The XML writer.</param>
		public void WriteXml(XmlWriter writer)
		{
			// This must run before writing, so the XML holds the default-measure value.
			setupForSerialization();
			provider.WriteXml(writer, Value);
		}
		/// <summary>
		///   Gets the normalized version of this angle, i.e. within a single turn.
		/// </summary>
		/// <returns>The normalized angle.</returns>
		[Pure]
		public Angle GetNormalized()
		{
			// The provider works in the value's own measure, so the result keeps the measure of
			// the original.
			var result = new Angle(provider.GetNormalized(Value));

			return result;
		}
		public override bool Equals(object obj)
		{
			// Any non-Angle object, including null, compares as not equal.
			var result = obj is Angle ? this.Equals((Angle)obj) : false;

			return result;
		}
		public override int GetHashCode()
		{
			var result = provider.GetHashCode(Value);

			return result;
		}
		public override string ToString()
		{
			var result = provider.ToString(Value, null, null);

			Contract.Ensures(result != null);

			return result;
		}
		/// <summary>
		///   Gets the value of this angle in the specified measure.
		/// </summary>
		/// <param name="measure">The measure.</param>
		/// <returns>The value in the specified measure.</returns>
		[Pure]
		public double Get(IAngleMeasure measure)
		{
			var result = provider.Get(Value, measure);

			return result;
		}
		[Pure]
		public bool Equals(Angle other)
		{
			var result = provider.Equals(Value, other.Value);

			return result;
		}
		[Pure]
		public int CompareTo(Angle other)
		{
			var result = provider.CompareTo(Value, other.Value);

			return result;
		}
		[Pure]
		public int CompareTo(object obj)
		{
			// Any non-Angle object, including null, sorts before this angle.
			var result = obj is Angle ? CompareTo((Angle)obj) : 1;

			return result;
		}
		[Pure]
		public string ToString(string format)
		{
			var result = provider.ToString(Value, format, null);

			Contract.Ensures(result != null);

			return result;
		}
		[Pure]
		public string ToString(IFormatProvider formatProvider)
		{
			var result = provider.ToString(Value, null, formatProvider);

			Contract.Ensures(result != null);

			return result;
		}
		[Pure]
		public string ToString(string format, IFormatProvider formatProvider)
		{
			var result = provider.ToString(Value, format, formatProvider);

			Contract.Ensures(result != null);

			return result;
		}
		[Pure]
		public static bool Equals(Angle first, Angle second)
		{
			var result = provider.OpEquality(first.Value, second.Value);

			return result;
		}
		[Pure]
		public static int Compare(Angle first, Angle second)
		{
			var result = provider.CompareTo(first.Value, second.Value);

			return result;
		}
		[Pure]
		public static Angle Add(Angle first, Angle second)
		{
			var result = new Angle(provider.OpAddition(first.Value, second.Value));

			return result;
		}
		[Pure]
		public static Angle Subtract(Angle first, Angle second)
		{
			var result = new Angle(provider.OpSubtraction(first.Value, second.Value));

			return result;
		}
		[Pure]
		public static Angle Multiply(Angle first, Angle second)
		{
			var result = new Angle(provider.OpMultiply(first.Value, second.Value));

			return result;
		}
		[Pure]
		public static Angle Divide(Angle first, Angle second)
		{
			var result = new Angle(provider.OpDivision(first.Value, second.Value));

			return result;
		}
		[Pure]
		public static Angle Multiply(Angle angle, double multiplier)
		{
			// Zero and negative multipliers are rejected, so scaling can never flip or zero an
			// angle.
			if (multiplier <= 0d) throw new ArgumentOutOfRangeException("multiplier", multiplier, Resources.Exception_ArgumentIsNotPositive);
			Contract.EndContractBlock();

			var result = new Angle(provider.OpMultiply(angle.Value, multiplier));

			return result;
		}
		[Pure]
		public static Angle Multiply(double multiplier, Angle angle)
		{
			if (multiplier <= 0d) throw new ArgumentOutOfRangeException("multiplier", multiplier, Resources.Exception_ArgumentIsNotPositive);
			Contract.EndContractBlock();

			// The operands are reordered to reuse the same provider call as the other overload.
			var result = new Angle(provider.OpMultiply(angle.Value, multiplier));

			return result;
		}
		[Pure]
		public static Angle Divide(Angle angle, double divisor)
		{
			// Zero is rejected, so division by zero cannot happen here.
			if (divisor <= 0d) throw new ArgumentOutOfRangeException("divisor", divisor, Resources.Exception_ArgumentIsNotPositive);
			Contract.EndContractBlock();

			var result = new Angle(provider.OpDivision(angle.Value, divisor));

			return result;
		}
		/// <summary>
		///   Verifies whether the specified value is a valid angle value.
		/// </summary>
		/// <param name="measureValue">The value to verify.</param>
		/// <returns><see langword="true"/> if the value is valid; otherwise <see langword="false"/>.</returns>
		[Pure]
		public static bool ValueIsValid(double measureValue)
		{
			var result = provider.ValueIsValid(measureValue);

			return result;
		}
		/// <summary>
		///   Defines an angle in radians.
		/// </summary>
		/// <param name="measureValue">The value in radians.</param>
		/// <returns>The angle.</returns>
		public static Angle DefineInRadian(double measureValue)
		{
			if (!AngleMeasures.Radian.ValueIsValid(measureValue)) throw new ArgumentException("measureValue");
			Contract.EndContractBlock();

			var result = new Angle(measureValue, AngleMeasures.Radian);

			return result;
		}
		/// <summary>
		///   Defines an angle in degrees.
		/// </summary>
		/// <param name="measureValue">The value in degrees.</param>
		/// <returns>The angle.</returns>
		public static Angle DefineInDegree(double measureValue)
		{
			if (!AngleMeasures.Degree.ValueIsValid(measureValue)) throw new ArgumentException("measureValue");
			Contract.EndContractBlock();

			var result = new Angle(measureValue, AngleMeasures.Degree);

			return result;
		}

		[ContractInvariantMethod]
		private void ObjectInvariant()
		{
			// Every reachable Angle must hold a valid inner value. The Value getter ensures a
			// default struct reads as Unknown.
			Contract.Invariant(Angle.ValueIsValid(this.Value.InnerValue));
		}

		#endregion
	}
}
