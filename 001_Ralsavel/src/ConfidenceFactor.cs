/*
 * Represents a certainty value as a double that is valid only in the closed range 0 to 1, together
 * with a companion struct for unchecked arithmetic. ConfidenceFactor checks the range when it is
 * built from a double through the implicit operator, Parse or TryParse, and it compares by the raw
 * double. ConfidenceFactorMutable performs +, -, * and / with no range check, so intermediate
 * results may leave the range. Converting the result back to ConfidenceFactor runs the check again
 * and throws InvalidOperationException if the final value is outside 0 to 1. GetMutableObject and
 * the implicit conversion are the two ways between the types.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Globalization;
using Ralsavel.Resources;

namespace Ralsavel
{
    /// <summary>
    /// The only field is readonly, so an instance never changes and every operation returns a new
    /// value.
    /// </summary>
    [Serializable]
    public struct ConfidenceFactor : IEquatable<ConfidenceFactor>, IComparable<ConfidenceFactor>
    {
        /// <summary>
        /// Raw certainty, stored unvalidated so that the internal constructor and TryParse can
        /// build a candidate first and then test it with IsValid.
        /// </summary>
        private readonly double value;

        /// <summary>
        /// Never assigned, so it holds the default value, whose number is 0; it compares equal to a
        /// factor built from 0.
        /// </summary>
        public static readonly ConfidenceFactor Unknown;
        /// <summary>
        /// Factor of 1, the top of the valid range, so as a cap in GetValidConfidenceFactor it
        /// limits nothing that is already valid.
        /// </summary>
        public static readonly ConfidenceFactor DefaultFullPrecisionFactor = new ConfidenceFactor(1);

        /// <summary>
        /// Read path behind the explicit double conversion; the contracts state that only in-range
        /// values leave the struct this way.
        /// </summary>
        private double getValue()
        {
            Contract.Requires(IsValid());
            Contract.Ensures(Contract.Result<double>() >= 0);
            Contract.Ensures(Contract.Result<double>() <= 1);

            var result = value;
            return result;
        }

        /// <summary>
        /// Applies a binary operation to two valid factors; the double result goes through the
        /// checked implicit conversion, so a result outside 0 to 1 throws InvalidOperationException
        /// instead of being returned.
        /// </summary>
        private static ConfidenceFactor getResult(
            Func<double, double, double> func, ConfidenceFactor confidenceFactor1,
            ConfidenceFactor confidenceFactor2)
        {
            Contract.Requires(func != null);
            Contract.Requires(confidenceFactor1.IsValid());
            Contract.Requires(confidenceFactor2.IsValid());
            Contract.Ensures(Contract.Result<ConfidenceFactor>().IsValid());

            var result = func(confidenceFactor1.value, confidenceFactor2.value);
            return result;
        }

        /// <summary>
        /// Explicit conversion, because reading the number out goes through the contract-checked
        /// getValue.
        /// </summary>
        public static explicit operator double(ConfidenceFactor confidenceFactor)
        {
            return confidenceFactor.getValue();
        }

        /// <summary>
        /// The public checked way in from a double: 0.25 becomes a factor, while 1.2 or -0.1 throws
        /// InvalidOperationException from Check.
        /// </summary>
        public static implicit operator ConfidenceFactor(double confidenceFactor)
        {
            var result = new ConfidenceFactor(confidenceFactor);
            result.Check();
            return result;
        }

        public static bool operator ==(ConfidenceFactor confidenceFactor1,
         ConfidenceFactor confidenceFactor2)
        {
            return confidenceFactor1.Equals(confidenceFactor2);
        }

        public static bool operator !=(ConfidenceFactor confidenceFactor1,
         ConfidenceFactor confidenceFactor2)
        {
            return !confidenceFactor1.Equals(confidenceFactor2);
        }

        /// <summary>
        /// The ordering operators compare the raw doubles directly and do not test validity.
        /// </summary>
        public static bool operator <=(ConfidenceFactor confidenceFactor1,
         ConfidenceFactor confidenceFactor2)
        {
            return confidenceFactor1.value <= confidenceFactor2.value;
        }

        public static bool operator >=(ConfidenceFactor confidenceFactor1,
         ConfidenceFactor confidenceFactor2)
        {
            return confidenceFactor1.value >= confidenceFactor2.value;
        }

        public static bool operator <(ConfidenceFactor confidenceFactor1,
         ConfidenceFactor confidenceFactor2)
        {
            return confidenceFactor1.value < confidenceFactor2.value;
        }

        public static bool operator >(ConfidenceFactor confidenceFactor1,
         ConfidenceFactor confidenceFactor2)
        {
            return confidenceFactor1.value > confidenceFactor2.value;
        }

        /// <summary>
        /// Internal, so outside code must use the implicit conversion or Parse, both of which
        /// validate; this constructor itself accepts any double.
        /// </summary>
        internal ConfidenceFactor(double value)
        {
            this.value = value;
        }

        [Pure]
        public bool IsValid()
        {
            // Both bounds are inclusive; NaN fails both comparisons and so counts as invalid.
            return value >= 0 && value <= 1;
        }

        /// <summary>
        /// Throwing form of IsValid; the message is looked up under the InvalidConfidenceFactor
        /// resource name.
        /// </summary>
        public void Check()
        {
            if (!IsValid())
            {
                throw new InvalidOperationException(
                    RalsavelBaseException.GetMessage(RalsavelBaseException.InvalidConfidenceFactor));
            }
        }

        /// <summary>
        /// Hands the same number to the arithmetic struct; its result has to be converted back to
        /// be range-checked again.
        /// </summary>
        public ConfidenceFactorMutable GetMutableObject()
        {
            return new ConfidenceFactorMutable(value);
        }

        public override string ToString()
        {
            // Invariant culture keeps '.' as the decimal separator, so the output parses back
            // through TryParse whatever the machine's locale.
            return value.ToString(CultureInfo.InvariantCulture);
        }

        public override bool Equals(object obj)
        {
            return obj is ConfidenceFactor && Equals((ConfidenceFactor)obj);
        }

        public override int GetHashCode()
        {
            return value.GetHashCode();
        }

        [Pure]
        public bool Equals(ConfidenceFactor other)
        {
            return value.Equals(other.value);
        }

        [Pure]
        public int CompareTo(ConfidenceFactor other)
        {
            return value.CompareTo(other.value);
        }

        /// <summary>
        /// Caps a factor at the given full-precision factor by taking the smaller of the two: 0.9
        /// with a cap of 0.8 gives 0.8, while 0.5 with the same cap stays 0.5.
        /// </summary>
        public static ConfidenceFactor GetValidConfidenceFactor(ConfidenceFactor confidenceFactor,
                                                                ConfidenceFactor
                                                                    fullPrecisionFactor)
        {
            return Min(confidenceFactor, fullPrecisionFactor);
        }

        /// <summary>
        /// Throwing wrapper over TryParse; text that does not parse and parsed values outside 0 to
        /// 1 both become a FormatException.
        /// </summary>
        public static ConfidenceFactor Parse(string s)
        {
            ConfidenceFactor result;
            if (!TryParse(s, out result))
            {
                throw new FormatException(
                    RalsavelBaseException.GetMessage(RalsavelBaseException.InvalidConfidenceFactor));
            }

            return result;
        }

        public static bool TryParse(string s, out ConfidenceFactor confidenceFactor)
        {
            double parsedValue;
            // Float style with the invariant culture accepts forms such as "0.5", "1e-1" or " 0.75
            // ", but not a comma as the decimal separator.
            var result = double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture,
                                         out parsedValue);

            // The range is tested after parsing: "1.5" parses but fails IsValid, so the method
            // returns false; on any failure the out value is reset to the default factor, whose
            // number is 0.
            confidenceFactor = new ConfidenceFactor(parsedValue);
            result = result && confidenceFactor.IsValid();
            if (!result)
                confidenceFactor = default(ConfidenceFactor);

            return result;
        }

        [Pure]
        public static ConfidenceFactor Max(ConfidenceFactor confidenceFactor1,
                                           ConfidenceFactor confidenceFactor2)
        {
            // On a tie the first argument is returned.
            return confidenceFactor1 >= confidenceFactor2 ? confidenceFactor1 : confidenceFactor2;
        }

        [Pure]
        public static ConfidenceFactor Min(ConfidenceFactor confidenceFactor1,
                                           ConfidenceFactor confidenceFactor2)
        {
            // On a tie the first argument is returned, which is what GetValidConfidenceFactor gets
            // when a factor equals its cap.
            return confidenceFactor1 <= confidenceFactor2 ? confidenceFactor1 : confidenceFactor2;
        }
    }

    /// <summary>
    /// Arithmetic companion that never checks the 0 to 1 range, so 0.7 + 0.6 gives 1.3 here without
    /// error, and converting that result to ConfidenceFactor then throws.
    /// </summary>
    public struct ConfidenceFactorMutable
    {
        private readonly double value;

        /// <summary>
        /// Shared body of the four arithmetic operators; the double result becomes a new instance
        /// through the unchecked implicit conversion.
        /// </summary>
        private static ConfidenceFactorMutable getResult(Func<double, double, double> func,
                                                         ConfidenceFactorMutable
                                                             confidenceFactor1,
                                                         ConfidenceFactorMutable
                                                             confidenceFactor2)
        {
            Contract.Requires(func != null);

            var result = func(confidenceFactor1.value, confidenceFactor2.value);
            return result;
        }

        /// <summary>
        /// Returns the double, which the checked implicit conversion turns into a ConfidenceFactor,
        /// so this is where a value outside the range surfaces as an exception.
        /// </summary>
        public static implicit operator ConfidenceFactor(ConfidenceFactorMutable confidenceFactor)
        {
            return confidenceFactor.value;
        }

        /// <summary>
        /// Unchecked: any double, including negatives, NaN or infinity, becomes a mutable factor.
        /// </summary>
        public static implicit operator ConfidenceFactorMutable(double confidenceFactor)
        {
            return new ConfidenceFactorMutable(confidenceFactor);
        }

        public static bool operator ==(ConfidenceFactorMutable confidenceFactor1,
         ConfidenceFactorMutable confidenceFactor2)
        {
            return confidenceFactor1.Equals(confidenceFactor2);
        }

        public static bool operator !=(ConfidenceFactorMutable confidenceFactor1,
         ConfidenceFactorMutable confidenceFactor2)
        {
            return !confidenceFactor1.Equals(confidenceFactor2);
        }

        public static bool operator <=(ConfidenceFactorMutable confidenceFactor1,
         ConfidenceFactorMutable confidenceFactor2)
        {
            return confidenceFactor1.value <= confidenceFactor2.value;
        }

        public static bool operator >=(ConfidenceFactorMutable confidenceFactor1,
         ConfidenceFactorMutable confidenceFactor2)
        {
            return confidenceFactor1.value >= confidenceFactor2.value;
        }

        public static bool operator <(ConfidenceFactorMutable confidenceFactor1,
         ConfidenceFactorMutable confidenceFactor2)
        {
            return confidenceFactor1.value < confidenceFactor2.value;
        }

        public static bool operator >(ConfidenceFactorMutable confidenceFactor1,
         ConfidenceFactorMutable confidenceFactor2)
        {
            return confidenceFactor1.value > confidenceFactor2.value;
        }

        public static ConfidenceFactorMutable operator +(ConfidenceFactorMutable confidenceFactor1,
         ConfidenceFactorMutable confidenceFactor2)
        {
            return getResult((x, y) => x + y, confidenceFactor1, confidenceFactor2);
        }

        public static ConfidenceFactorMutable operator -(ConfidenceFactorMutable confidenceFactor1,
         ConfidenceFactorMutable confidenceFactor2)
        {
            return getResult((x, y) => x - y, confidenceFactor1, confidenceFactor2);
        }

        public static ConfidenceFactorMutable operator *(ConfidenceFactorMutable confidenceFactor1,
         ConfidenceFactorMutable confidenceFactor2)
        {
            return getResult((x, y) => x * y, confidenceFactor1, confidenceFactor2);
        }

        /// <summary>
        /// Follows double division, so 0.5 / 0 gives infinity and 0 / 0 gives NaN instead of
        /// throwing; the problem shows only on conversion to ConfidenceFactor.
        /// </summary>
        public static ConfidenceFactorMutable operator /(ConfidenceFactorMutable confidenceFactor1,
         ConfidenceFactorMutable confidenceFactor2)
        {
            return getResult((x, y) => x / y, confidenceFactor1, confidenceFactor2);
        }

        internal ConfidenceFactorMutable(double value)
        {
            this.value = value;
        }

        public override string ToString()
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        public override bool Equals(object obj)
        {
            // Compares the raw numbers; this struct has no typed Equals, so the == and !=
            // operators go through this object overload and box their argument.
            return obj is ConfidenceFactorMutable &&
                   value.Equals(((ConfidenceFactorMutable)obj).value);
        }

        public override int GetHashCode()
        {
            return value.GetHashCode();
        }
    }
}
