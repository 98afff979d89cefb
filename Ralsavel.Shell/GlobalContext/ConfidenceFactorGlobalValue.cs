/*
 * Wraps one ConfidenceFactor in a mutable holder whose setter runs Check on each incoming value
 * before storing it; the constructor goes through that setter, so new instances get the same
 * check. Equality, hashing and ToString all defer to the wrapped value, so a holder equals another
 * holder, or a bare factor, with the same value.
 */
using System;

namespace Ralsavel.Shell.GlobalContext
{
    internal sealed class ConfidenceFactorGlobalValue :
        IEquatable<ConfidenceFactorGlobalValue>, IEquatable<ConfidenceFactor>
    {
        ConfidenceFactor value;
        public ConfidenceFactor Value
        {
            get { return value; }
            set
            {
                // Here value is the setter's incoming argument, not the field, so Check runs on
                // the new value before this.value is replaced.
                value.Check();
                this.value = value;
            }
        }



        public static implicit operator ConfidenceFactor(ConfidenceFactorGlobalValue confidenceFactor)
        {
            return confidenceFactor.Value;
        }

        public static explicit operator ConfidenceFactorGlobalValue(ConfidenceFactor confidenceFactor)
        {
            return new ConfidenceFactorGlobalValue(confidenceFactor);
        }



        public static bool operator ==(ConfidenceFactorGlobalValue value1, ConfidenceFactorGlobalValue value2)
        {
            // This covers both the same-instance and the both-null cases, so the next test only
            // ever sees one null.
            if (object.ReferenceEquals(value1, value2))
                return true;

            if (object.ReferenceEquals(value1, null) || object.ReferenceEquals(value2, null))
                return false;

            return value1.Equals(value2);
        }

        public static bool operator !=(ConfidenceFactorGlobalValue value1, ConfidenceFactorGlobalValue value2)
        {
            return !(value1 == value2);
        }



        public ConfidenceFactorGlobalValue(ConfidenceFactor value)
        {
            Value = value;
        }



        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(obj, null))
                return false;

            // Both a holder and a bare factor are accepted, matching the two typed Equals
            // overloads.
            if (obj is ConfidenceFactorGlobalValue)
                return Equals((ConfidenceFactorGlobalValue)obj);

            if (obj is ConfidenceFactor)
                return Equals((ConfidenceFactor)obj);

            return false;
        }

        /// <summary>
        /// This hashes the wrapped value so that holders Equals treats as equal share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        public override string ToString()
        {
            return Value.ToString();
        }



        public bool Equals(ConfidenceFactorGlobalValue other)
        {
            return !object.ReferenceEquals(other, null) && Value == other.Value;
        }

        public bool Equals(ConfidenceFactor other)
        {
            return Value == other;
        }
    }
}
