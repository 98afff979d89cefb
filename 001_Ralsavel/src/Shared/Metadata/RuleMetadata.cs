/*
 * Holds string keys for per-rule metadata: include, select, execute and fail counters and ids,
 * priority and execution mode.
 */
using System;

namespace Ralsavel.Shared.Metadata
{
    public static class RuleMetadata
    {
        public const String IncludeCount = "IncludeCount";
        public const String SelectCount = "SelectCount";
        public const String ExecuteCount = "ExecuteCount";
        public const String FailCount = "FailCount";
        public const String IncludeId = "IncludeId";
        public const String SelectId = "SelectId";
        public const String ExecuteId = "ExecuteId";
        public const String FailId = "FailId";
        public const String Priority = "Priority";
        /// <summary>
        /// The key text is ExecutionMode, not the member name, and equals
        /// RuleSetMetadata.RuleExecutionMode.
        /// </summary>
        public const String RuleExecutionMode = "ExecutionMode";
    }
}
