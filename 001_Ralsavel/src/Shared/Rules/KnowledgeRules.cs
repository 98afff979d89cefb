/*
 * Gathers default constants and side-effect-free validity checks for knowledge-base settings.
 * Names must be non-null and non-empty; counts and thresholds must be zero or more, and zero is
 * also the value given to the unlimited maximums, so it always passes validation.
 */
using System;
using System.Diagnostics.Contracts;

namespace Ralsavel.Shared.Rules
{
    public static class KnowledgeRules
    {
        public const Int64 DefaultPriority = 0;
        public const Int64 UnlimitedMaxSetCount = 0;
        public const Int64 UnlimitedMaxRollbackCount = 0;

        [Pure]
        public static bool NameIsValid(String name)
        {
            // Only null and "" fail; a whitespace-only name passes.
            return (name != null) ? (name.Length > 0) : false;
        }

        [Pure]
        public static void ValidateName(String name)
        {
            // Throws ArgumentException naming the parameter name.
            if (NameIsValid(name) == false)
                throw new ArgumentException("'Name' is invalid.", "name");
        }

        [Pure]
        public static bool VersionsCountThresholdIsValid(Int64 versionsCount)
        {
            return versionsCount >= 0;
        }

        [Pure]
        public static bool ConfidenceFactorThresholdIsValid(ConfidenceFactor value)
        {
            // Inclusive range check using ConfidenceFactor's comparison operators against its
            // Minimum and Maximum.
            return (value >= ConfidenceFactor.Minimum) && (value <= ConfidenceFactor.Maximum);
        }

        [Pure]
        public static bool CircularityThresholdIsValid(Int32 circularityThreshold)
        {
            return circularityThreshold >= 0;
        }

        [Pure]
        public static bool MaxGroupLengthThresholdIsValid(Int32 maxGroupLengthThreshold)
        {
            return maxGroupLengthThreshold >= 0;
        }

        [Pure]
        public static bool MaxSetCountIsValid(Int64 maxSetCount)
        {
            return maxSetCount >= 0;
        }

        [Pure]
        public static bool MaxRollbackCountIsValid(Int64 maxRollbackCount)
        {
            return maxRollbackCount >= 0;
        }
    }
}
