/*
 * Holds string keys for per-variable metadata: change and demand counts, change set id,
 * thresholds, and find and set modes.
 */
using System;

namespace Ralsavel.Shared.Metadata
{
    public static class VariableMetadata
    {
        public const String ChangesCount = "ChangesCount";
        public const String DemandsCount = "DemandsCount";
        public const String ChangesSetId = "ChangesSetId";
        /// <summary>
        /// Threshold keys use the shortened texts VersionsCount and CFThreshold, the same as
        /// RuleSetMetadata.
        /// </summary>
        public const String VersionsCountThreshold = "VersionsCount";
        public const String ConfidenceFactorThreshold = "CFThreshold";
        public const String FindMode = "FindMode";
        public const String SetMode = "SetMode";
    }
}
