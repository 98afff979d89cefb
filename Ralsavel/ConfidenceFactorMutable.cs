/*
 * Wraps a double confidence value in a struct whose arithmetic and comparison operators work
 * directly on the raw double, with no range checks in this code. Arithmetic goes through one
 * helper that applies a lambda to both operands and wraps the result. Text, equality and hashing
 * are handed to ConfidenceFactor through the implicit conversion. A plain double converts
 * implicitly into this type, so expressions can mix literals with instances.
 */
using System;

namespace Ralsavel
{
  public struct ConfidenceFactorMutable
  {
    #region Operations

    /// <summary>
    /// This is the only state, and every operator reads it directly; nothing here clamps it, so
    /// sums or quotients can leave any intended range.
    /// </summary>
    private readonly double value;

    /// <summary>
    /// The four arithmetic operators all use this helper: for 0.6 and 0.2 with addition, func
    /// returns 0.8 and a new instance holds it. Division by zero follows double rules and gives
    /// infinity or NaN.
    /// </summary>
    private static ConfidenceFactorMutable getResult(Func<double, double, double> func, ConfidenceFactorMutable confidenceFactor1, ConfidenceFactorMutable confidenceFactor2)
    {
      double result = func(confidenceFactor1.value, confidenceFactor2.value);
      return new ConfidenceFactorMutable(result);
    }

    #endregion

    #region Переопределения

    /// <summary>
    /// Converting to ConfidenceFactor first means the text always matches that type's formatting.
    /// </summary>
    public override string ToString()
    {
      return ((ConfidenceFactor)this).ToString();
    }
    
    /// <summary>
    /// Equals and GetHashCode both go through ConfidenceFactor, so they agree with each other. The
    /// == operator below compares the raw doubles instead, so a NaN value is never == itself.
    /// </summary>
    public override bool Equals(object obj)
    {
      return ((ConfidenceFactor)this).Equals(obj);
    }

    public override int GetHashCode()
    {
      return ((ConfidenceFactor)this).GetHashCode();
    }

    #endregion Переопределения

    #region Свои конверторы

    public static implicit operator ConfidenceFactor(ConfidenceFactorMutable confidenceFactor)
    {
      return new ConfidenceFactor(confidenceFactor.value);
    }
    
    /// <summary>
    /// This lets a double literal stand in for either operand of the operators below, as in cf +
    /// 0.1.
    /// </summary>
    public static implicit operator ConfidenceFactorMutable(double confidenceFactor)
    {
      return new ConfidenceFactorMutable(confidenceFactor);
    }
    
    #endregion Конверторы

    #region Свои опреаторы

    public static bool operator ==(ConfidenceFactorMutable confidenceFactor1, ConfidenceFactorMutable confidenceFactor2)
    {
      return confidenceFactor1.value == confidenceFactor2.value;
    }
    
    public static bool operator !=(ConfidenceFactorMutable confidenceFactor1, ConfidenceFactorMutable confidenceFactor2)
    {
      return confidenceFactor1.value != confidenceFactor2.value;
    }
    
    public static bool operator <=(ConfidenceFactorMutable confidenceFactor1, ConfidenceFactorMutable confidenceFactor2)
    {
      return confidenceFactor1.value <= confidenceFactor2.value;
    }
    
    public static bool operator >=(ConfidenceFactorMutable confidenceFactor1, ConfidenceFactorMutable confidenceFactor2)
    {
      return confidenceFactor1.value >= confidenceFactor2.value;
    }
    
    public static bool operator <(ConfidenceFactorMutable confidenceFactor1, ConfidenceFactorMutable confidenceFactor2)
    {
      return confidenceFactor1.value < confidenceFactor2.value;
    }
    
    public static bool operator >(ConfidenceFactorMutable confidenceFactor1, ConfidenceFactorMutable confidenceFactor2)
    {
      return confidenceFactor1.value > confidenceFactor2.value;
    }

    public static ConfidenceFactorMutable operator +(ConfidenceFactorMutable confidenceFactor1, ConfidenceFactorMutable confidenceFactor2)
    {
      return getResult((x, y) => x + y, confidenceFactor1, confidenceFactor2);
    }

    public static ConfidenceFactorMutable operator -(ConfidenceFactorMutable confidenceFactor1, ConfidenceFactorMutable confidenceFactor2)
    {
      return getResult((x, y) => x - y, confidenceFactor1, confidenceFactor2);
    }

    public static ConfidenceFactorMutable operator *(ConfidenceFactorMutable confidenceFactor1, ConfidenceFactorMutable confidenceFactor2)
    {
      return getResult((x, y) => x * y, confidenceFactor1, confidenceFactor2);
    }

    public static ConfidenceFactorMutable operator /(ConfidenceFactorMutable confidenceFactor1, ConfidenceFactorMutable confidenceFactor2)
    {
      return getResult((x, y) => x / y, confidenceFactor1, confidenceFactor2);
    }

    #endregion Операторы
    
    /// <summary>
    /// Because this is internal, code outside the assembly gets instances only from default, the
    /// double conversion or the operators.
    /// </summary>
    internal ConfidenceFactorMutable(double value)
    {
      this.value = value;
    }
  }
}
