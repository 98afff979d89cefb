/*
 * Wraps a double as a confidence factor that counts as valid only when above zero, and converts,
 * compares, caps, parses and combines such values. Only the reading paths (the explicit double
 * conversion, ToString, GetMutableObject and GetValidConfidenceFactor) go through Check and throw
 * for values of zero or less. The comparison and equality operators, Equals, CompareTo, Min, Max
 * and the implicit conversion from double all work on the raw field with no check. A
 * default-constructed struct and Unknown both hold 0 and so fail Check.
 */
using System;
using Ralsavel.ObjectModel;
using Math = System.Math;

namespace Ralsavel
{
    [Serializable]
	public struct ConfidenceFactor: IEquatable<ConfidenceFactor>, IComparable<ConfidenceFactor>
    {
		#region Открытые поля

		/// <summary>
		/// Holds 0, which IsValid rejects, so reading it through ToString or the explicit double
		/// conversion throws.
		/// </summary>
		public static readonly ConfidenceFactor Unknown = new ConfidenceFactor(0);
		public static readonly ConfidenceFactor DefaultFullPrecisionFactor = new ConfidenceFactor(100);

		#endregion Открытые поля

        #region Закрытые поля

        /// <summary>
        /// Never checked on write: any double, including 0, negatives and NaN, can be stored
        /// through the internal constructor or the implicit conversion.
        /// </summary>
        private readonly double value;

        #endregion Закрытые поля

        #region Закрытые методы

        /// <summary>
        /// Validates before returning, so callers that read through here (the explicit conversion,
        /// ToString and GetMutableObject) throw on a value of zero or below instead of getting it.
        /// </summary>
        private double getValue()
        {
            Check();

            return value;
        }

        /// <summary>
        /// Applies the function to the raw values with no Check, so Min and Max accept invalid
        /// factors and may return one; for example Max(0, -5) yields a factor holding 0.
        /// </summary>
        private static ConfidenceFactor getResult(Func<double, double, double> func,
            ConfidenceFactor confidenceFactor1, ConfidenceFactor confidenceFactor2)
        {
            double res = func(confidenceFactor1.value, confidenceFactor2.value);

            return new ConfidenceFactor(res);
        }

        #endregion Закрытые методы

        #region Открытые методы

        /// <summary>
        /// Returns the stored value at full double precision.
        /// </summary>
        public static explicit operator double(ConfidenceFactor confidenceFactor)
		{
			return confidenceFactor.getValue();
		}

		/// <summary>
		/// Accepts any double without validation; a value like -1 converts silently and only fails
		/// later, when something reads it through Check.
		/// </summary>
		public static implicit operator ConfidenceFactor(double confidenceFactor)
		{
			return new ConfidenceFactor(confidenceFactor);
		}

		public static bool operator ==(ConfidenceFactor confidenceFactor1, ConfidenceFactor confidenceFactor2)
		{
			return confidenceFactor1.value == confidenceFactor2.value;
		}

		public static bool operator !=(ConfidenceFactor confidenceFactor1, ConfidenceFactor confidenceFactor2)
		{
			return !(confidenceFactor1.value == confidenceFactor2.value);
		}

		public static bool operator <=(ConfidenceFactor confidenceFactor1, ConfidenceFactor confidenceFactor2)
		{
			return confidenceFactor1.value <= confidenceFactor2.value;
		}

		public static bool operator >=(ConfidenceFactor confidenceFactor1, ConfidenceFactor confidenceFactor2)
		{
			return confidenceFactor1.value >= confidenceFactor2.value;
		}

		public static bool operator <(ConfidenceFactor confidenceFactor1, ConfidenceFactor confidenceFactor2)
		{
			return confidenceFactor1.value < confidenceFactor2.value;
		}

		public static bool operator >(ConfidenceFactor confidenceFactor1, ConfidenceFactor confidenceFactor2)
		{
			return confidenceFactor1.value > confidenceFactor2.value;
        }

        #endregion Открытые методы

        #region Конструирование

        internal ConfidenceFactor(double value)
		{
			this.value = value;
		}

		#endregion Конструирование

        #region Открытые методы

        public bool IsValid()
        {
            // NaN fails this test as well, since any comparison with NaN is false.
            return value > 0;
        }

        public void Check()
        {
            if (!IsValid())
            {
                throw new RalsavelBaseException(
                    "InvalidConfidenceFactor",
                    string.Format("Фактор уверенности \"{0}\" задан неверно.", value));
            }
        }

        public ConfidenceFactorMutable GetMutableObject()
        {
            // Throws for invalid values before building the mutable copy, so a
            // ConfidenceFactorMutable is only created here from a positive value.
            double value = getValue();

            return new ConfidenceFactorMutable(value);
        }

		public override string ToString()
		{
			// Uses the current culture's double formatting, and throws for invalid values, so even
			// Unknown cannot be printed.
			return getValue().ToString();
		}

		public override bool Equals(Object obj)
		{
			if (object.ReferenceEquals(obj, null))
			{
				return false;
			}

			if (!(obj is ConfidenceFactor))
			{
				return false;
			}

			return Equals((ConfidenceFactor)obj);
		}

		public override int GetHashCode()
		{
			return value.GetHashCode();
		}

		public bool Equals(ConfidenceFactor other)
		{
			return value == other.value;
		}

		public int CompareTo(ConfidenceFactor other)
		{
            // Uses double.CompareTo, which, unlike the operators, orders NaN below every other
            // value and treats two NaNs as equal.
            double value1 = value;
            double value2 = other.value;

            return value1.CompareTo(value2);
        }

        #endregion Открытые методы

        #region Открытые статические методы

        public static ConfidenceFactor GetValidConfidenceFactor(
            ConfidenceFactor confidenceFactor, ConfidenceFactor fullPrecisionFactor)
        {
            // Checks both arguments first and then returns the lower of the two, capping the
            // factor at fullPrecisionFactor. With a cap of 100, 150 gives 100 and 40 gives 40. A
            // zero or negative value in either argument throws before any comparison.
            confidenceFactor.Check();

            fullPrecisionFactor.Check();

            if (confidenceFactor <= fullPrecisionFactor)
            {
                return confidenceFactor;
            }
            else
            {
                return fullPrecisionFactor;
            }
        }

        public static ConfidenceFactor Parse(string s)
        {
            // double.Parse follows the current culture and throws on null or malformed text. The
            // result is not checked, so "-3" parses into an invalid factor.
            double value = double.Parse(s);

            return new ConfidenceFactor(value);
        }

        public static bool TryParse(string s, out ConfidenceFactor confidenceFactor)
        {
            double value;

            bool result = double.TryParse(s, out value);

            if (!result)
            {
                // On failure the out value is the default struct, which holds 0 and fails IsValid.
                confidenceFactor = new ConfidenceFactor();
                
                return false;
            }

            confidenceFactor = new ConfidenceFactor(value);

            return true;
        }

        public static ConfidenceFactor Max(
            ConfidenceFactor confidenceFactor1, ConfidenceFactor confidenceFactor2)
        {
            return getResult(Math.Max, confidenceFactor1, confidenceFactor2);
        }

        public static ConfidenceFactor Min(
            ConfidenceFactor confidenceFactor1, ConfidenceFactor confidenceFactor2)
        {
            return getResult(Math.Min, confidenceFactor1, confidenceFactor2);
        }

        #endregion Открытые статические методы
    }
}
