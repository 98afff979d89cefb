/*
 * Provides the global context for the full precision confidence factor.
 * ConfidenceFactorGlobalValue is a mutable holder for a ConfidenceFactor. It converts implicitly
 * to the factor and explicitly from it. It compares equal both to another holder with an equal
 * factor and to a bare factor. ConfidenceFactorGlobalContext stores such holders through its base
 * class and exposes the current factor, unwrapped, as FullPrecisionFactor.
 */
using System;
using Ralsavel.ObjectModel;

namespace Ralsavel.Shell
{
    namespace GlobalContext
    {
        internal sealed class ConfidenceFactorGlobalValue: IEquatable<ConfidenceFactorGlobalValue>, IEquatable<ConfidenceFactor>
        {
            private ConfidenceFactor value;

            public ConfidenceFactor Value
            {
                get
                {
                    return(value);
                }

                set
                {
                    this.value = value;
                }
            }

            public static implicit operator ConfidenceFactor(ConfidenceFactorGlobalValue confidenceFactor)
            {
                return(confidenceFactor.Value);
            }

            public static explicit operator ConfidenceFactorGlobalValue(ConfidenceFactor confidenceFactor)
            {
                // Each conversion makes a new holder, so two conversions of the same factor are
                // equal under == but are different references. The environment compares holders by
                // reference when deciding which context is current.
                return(new ConfidenceFactorGlobalValue(confidenceFactor));
            }

            public static bool operator ==(ConfidenceFactorGlobalValue value1, ConfidenceFactorGlobalValue value2)
            {
                // Two nulls are equal through ReferenceEquals. A null left side with a non-null
                // right side is unequal without calling Equals.
                return(ReferenceEquals(value1, value2) || (!ReferenceEquals(value1, null) && value1.Equals(value2)));
            }

            public static bool operator !=(ConfidenceFactorGlobalValue value1, ConfidenceFactorGlobalValue value2)
            {
                return(!(value1 == value2));
			}

			public ConfidenceFactorGlobalValue(ConfidenceFactor value)
            {
                this.value = value;
            }

            public override bool Equals(object obj)
            {
                var confidenceFactor = obj as ConfidenceFactor;

                return(confidenceFactor != null ? Equals(confidenceFactor) : Equals(obj as ConfidenceFactorGlobalValue));
            }

            public override int GetHashCode()
            {
                // The hash follows Value, so setting Value changes the hash of a holder already
                // stored in a hashed collection.
                return (value.GetHashCode());
            }

            public override string ToString()
            {
                return (value.ToString());
            }

            public bool Equals(ConfidenceFactorGlobalValue other)
            {
                return(!ReferenceEquals(other, null) && value == other.value);
            }

            public bool Equals(ConfidenceFactor other)
            {
                return(other != null && other == value);
            }
        }

        internal sealed class ConfidenceFactorGlobalContext : GlobalThreadSafeContext<ConfidenceFactorGlobalValue, ConfidenceFactorGlobalContext>
        {
            public static ConfidenceFactor FullPrecisionFactor
            {
                get
                {
                    return(GlobalContext[0].Value);
                }
            }
        }
    }
}
