/*
 * Represents a time amount as a value and a time unit, sending every comparison, arithmetic,
 * formatting and serialization step to a shared provider. A zeroed struct is read as Unknown, so
 * default instances behave like Time.Unknown. Values come from the public constructor, the
 * DefineIn helpers or a TimeSpan conversion; arithmetic results are wrapped back into new Time
 * values. Known values are put into the provider's default form before binary or XML writing, and
 * XML reading stores whatever the provider reads.
 */
using System;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Ralsavel.ObjectModel;
using JetBrains.Annotations;
using PureAttribute = System.Diagnostics.Contracts.PureAttribute;
using Raise.ObjectModel;

namespace Raise.Measures
{
  [PublicAPI]
  [Serializable]
  public struct Time : IMeasureValue<ITimeMeasure, double, Time>, ISerializable, IXmlSerializable
  {
    /// <summary>
    /// Static fields initialize in textual order, so this must stay above UnknownString, Unknown
    /// and Epsilon, which read from it.
    /// </summary>
    private static readonly TimeProvider provider = Singleton<TimeProvider>.Instance;

    public const double UnknownValue = 0;

    [PublicAPI]
    public static readonly string UnknownString = provider.UnknownString;

    [PublicAPI]
    public static readonly Time Unknown = new Time(provider.Unknown);

    [PublicAPI]
    public static readonly Time Epsilon = new Time(provider.Epsilon);

    private DoubleMeasureValue<ITimeMeasure> value;

    private Time(DoubleMeasureValue<ITimeMeasure> value)
    {
      // Callers must pass a non-default value; the properties below rely on a default field
      // meaning Unknown.
      Contract.Requires(!value.IsDefault());
      this.value = value;
    }

    public Time([Positive] double measureValue, [NotNull] ITimeMeasure measure)
    {
      if (measure == null) throw new ArgumentNullException("measure");
      // The measure judges validity, so the allowed range depends on the unit given.
      if (!measure.ValueIsValid(measureValue)) throw new ArgumentException("measureValue");
      Contract.EndContractBlock();
      value = new DoubleMeasureValue<ITimeMeasure>(measureValue, measure);
    }

    private DoubleMeasureValue<ITimeMeasure> Value
    {
      get
      {
        Contract.Ensures(!Contract.Result<DoubleMeasureValue<ITimeMeasure>>().IsDefault());
        // A Time made with default(Time) has a zeroed field; the getter swaps in provider.Unknown
        // on first read, which writes into this copy of the struct.
        if (value.IsDefault()) value = provider.Unknown;
        return value;
      }
      set { this.value = value; }
    }

    /// <summary>
    /// Deserialization constructor used by ISerializable, rebuilding the value from the stored
    /// data.
    /// </summary>
    private Time(SerializationInfo info, StreamingContext context)
    {
      value = provider.SerializationConstructor(info);
    }

    [ContractInvariantMethod]
    private void ObjectInvariant()
    {
      Contract.Invariant(ValueIsValid(Value.InnerValue));
    }

    #region Interfaces' methods

    private void setupForSerialization()
    {
      // Unknown values are written as they are; any other value is first replaced by its provider
      // default form.
      if (!provider.IsUnknown(Value)) Value = provider.GetDefault(Value);
    }

    [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      Contract.Requires(info != null);
      setupForSerialization();
      provider.GetSerializationData(info, Value);
    }

    public XmlSchema GetSchema()
    {
      // Returning null is the usual IXmlSerializable convention.
      return null;
    }

    public void ReadXml(XmlReader reader)
    {
      Contract.Requires(reader != null);
      Value = provider.ReadXml(reader);
    }

    public void WriteXml(XmlWriter writer)
    {
      Contract.Requires(writer != null);
      setupForSerialization();
      provider.WriteXml(writer, Value);
    }

    #endregion

    #region Operators

    public static explicit operator TimeSpan(Time time)
    {
      return time.ToTimeSpan();
    }

    public static implicit operator Time(TimeSpan timeSpan)
    {
      return FromTimeSpan(timeSpan);
    }

    public static bool operator ==(Time first, Time second)
    {
      // Goes through the static Equals, i.e. provider.OpEquality, not the instance Equals, which
      // uses provider.Equals.
      return Equals(first, second);
    }

    public static bool operator !=(Time first, Time second)
    {
      return provider.OpInequality(first.Value, second.Value);
    }

    public static bool operator <(Time first, Time second)
    {
      return provider.OpLessThan(first.Value, second.Value);
    }

    public static bool operator <=(Time first, Time second)
    {
      return provider.OpLessThanOrEqual(first.Value, second.Value);
    }

    public static bool operator >(Time first, Time second)
    {
      return provider.OpGreaterThan(first.Value, second.Value);
    }

    public static bool operator >=(Time first, Time second)
    {
      return provider.OpGreaterThanOrEqual(first.Value, second.Value);
    }

    public static Time operator +(Time first, Time second)
    {
      return Add(first, second);
    }

    public static Time operator -(Time first, Time second)
    {
      return Subtract(first, second);
    }

    public static Time operator *(Time first, Time second)
    {
      return Multiply(first, second);
    }

    public static Time operator /(Time first, Time second)
    {
      return Divide(first, second);
    }

    /// <summary>
    /// Multiplier must be positive; the named method throws ArgumentOutOfRangeException otherwise.
    /// </summary>
    public static Time operator *(Time time, [Positive] double multiplier)
    {
      Contract.Requires(multiplier > 0);
      return Multiply(time, multiplier);
    }

    public static Time operator *([Positive] double multiplier, Time time)
    {
      Contract.Requires(multiplier > 0);
      return Multiply(multiplier, time);
    }

    public static Time operator /(Time time, [Positive] double divisor)
    {
      Contract.Requires(divisor > 0);
      return Divide(time, divisor);
    }

    #endregion

    public TimeSpan ToTimeSpan()
    {
      // Floors to whole milliseconds, so 1.9 ms gives a TimeSpan of 1 ms.
      var milliseconds = (int)Math.Floor(provider.Get(Value, TimeMeasures.Millisecond));
      return new TimeSpan(0, 0, 0, 0, milliseconds);
    }

    public override bool Equals(object obj)
    {
      // Any non-Time object, null included, compares unequal.
      return obj is Time ? Equals((Time)obj) : false;
    }

    public override int GetHashCode()
    {
      return provider.GetHashCode(Value);
    }

    public override string ToString()
    {
      Contract.Ensures(Contract.Result<string>() != null);
      return provider.ToString(Value, null, null);
    }

    public bool IsUnknown
    {
      get
      {
        return provider.IsUnknown(Value);
      }
    }

    [Pure]
    public double Get(ITimeMeasure measure)
    {
      var result = provider.Get(Value, measure);
      return result;
    }

    [Pure]
    public bool Equals(Time other)
    {
      var result = provider.Equals(Value, other.Value);
      return result;
    }

    [Pure]
    public int CompareTo(Time other)
    {
      var result = provider.CompareTo(Value, other.Value);
      return result;
    }

    [Pure]
    public int CompareTo(object obj)
    {
      // A non-Time object, null included, gives 1, which puts this instance after it.
      var result = obj is Time ? CompareTo((Time)obj) : 1;
      return result;
    }

    [Pure]
    public string ToString(string format)
    {
      Contract.Ensures(Contract.Result<string>() != null);
      return provider.ToString(Value, format, null);
    }

    [Pure]
    public string ToString(IFormatProvider formatProvider)
    {
      Contract.Ensures(Contract.Result<string>() != null);
      return provider.ToString(Value, null, formatProvider);
    }

    [Pure]
    public string ToString(string format, IFormatProvider formatProvider)
    {
      Contract.Ensures(Contract.Result<string>() != null);
      return provider.ToString(Value, format, formatProvider);
    }

    [Pure]
    public static bool Equals(Time first, Time second)
    {
      var result = provider.OpEquality(first.Value, second.Value);
      return result;
    }

    [Pure]
    public static int Compare(Time first, Time second)
    {
      var result = provider.CompareTo(first.Value, second.Value);
      return result;
    }

    [Pure]
    public static Time Add(Time first, Time second)
    {
      var result = new Time(provider.OpAddition(first.Value, second.Value));
      return result;
    }

    [Pure]
    public static Time Subtract(Time first, Time second)
    {
      var result = new Time(provider.OpSubtraction(first.Value, second.Value));
      return result;
    }

    [Pure]
    public static Time Multiply(Time first, Time second)
    {
      var result = new Time(provider.OpMultiply(first.Value, second.Value));
      return result;
    }

    [Pure]
    public static Time Divide(Time first, Time second)
    {
      var result = new Time(provider.OpDivision(first.Value, second.Value));
      return result;
    }

    [Pure]
    public static Time Multiply(Time time, double multiplier)
    {
      // Zero and negative multipliers throw, so results come only from positive scaling.
      if (multiplier <= 0) throw new ArgumentOutOfRangeException("multiplier", multiplier,
        Properties.Resources.Exception_ArgumentIsNotPositive);
      Contract.EndContractBlock();

      var result = new Time(provider.OpMultiply(time.Value, multiplier));
      return result;
    }

    [Pure]
    public static Time Multiply(double multiplier, Time time)
    {
      if (multiplier <= 0) throw new ArgumentOutOfRangeException("multiplier", multiplier,
        Properties.Resources.Exception_ArgumentIsNotPositive);
      Contract.EndContractBlock();

      // Operand order is swapped so both overloads pass the same arguments to the provider.
      var result = new Time(provider.OpMultiply(time.Value, multiplier));
      return result;
    }

    [Pure]
    public static Time Divide(Time time, double divisor)
    {
      // A divisor of zero or less throws before reaching the provider.
      if (divisor <= 0) throw new ArgumentOutOfRangeException("divisor", divisor,
        Properties.Resources.Exception_ArgumentIsNotPositive);
      Contract.EndContractBlock();

      var result = new Time(provider.OpDivision(time.Value, divisor));
      return result;
    }

    [Pure]
    public static bool ValueIsValid(double measureValue)
    {
      var result = provider.ValueIsValid(measureValue);
      return result;
    }

    public static Time DefineInSeconds(double measureValue)
    {
      // Validation happens here and again in the public constructor, both against the same
      // measure.
      if (!TimeMeasures.Second.ValueIsValid(measureValue)) throw new ArgumentException("measureValue");
      Contract.EndContractBlock();

      return new Time(measureValue, TimeMeasures.Second);
    }

    public static Time DefineInMilliseconds(double measureValue)
    {
      if (!TimeMeasures.Millisecond.ValueIsValid(measureValue)) throw new ArgumentException("measureValue");
      Contract.EndContractBlock();

      return new Time(measureValue, TimeMeasures.Millisecond);
    }

    public static Time DefineInMinutes(double measureValue)
    {
      if (!TimeMeasures.Minute.ValueIsValid(measureValue)) throw new ArgumentException("measureValue");
      Contract.EndContractBlock();

      return new Time(measureValue, TimeMeasures.Minute);
    }

    public static Time DefineInHours(double measureValue)
    {
      if (!TimeMeasures.Hour.ValueIsValid(measureValue)) throw new ArgumentException("measureValue");
      Contract.EndContractBlock();

      return new Time(measureValue, TimeMeasures.Hour);
    }

    public static Time FromTimeSpan(TimeSpan timeSpan)
    {
      // A zero span maps to Unknown rather than to a zero time.
      if (timeSpan.TotalMilliseconds == 0) return Unknown;
      // The unit is the smallest non-zero component: 1.5 s has Milliseconds 500, giving 1500 ms;
      // 90 s has Milliseconds 0 and Seconds 30, giving 90 s.
      if (timeSpan.Milliseconds > 0) return DefineInMilliseconds(timeSpan.TotalMilliseconds);
      if (timeSpan.Seconds > 0) return DefineInSeconds(timeSpan.TotalSeconds);
      if (timeSpan.Minutes > 0) return DefineInMinutes(timeSpan.TotalMinutes);
      // Spans whose millisecond, second and minute components are all zero or negative fall
      // through to hours.
      return DefineInHours(timeSpan.TotalHours);
    }
  }
}
