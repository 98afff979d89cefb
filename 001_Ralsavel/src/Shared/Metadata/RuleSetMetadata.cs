/*
 * Holds the string keys for rule-set metadata: counters, ids of selected and executed rules, the
 * strategies in effect, thresholds, limits, modes and execution state. Several key texts differ
 * from their member names, and some equal keys in other metadata classes, so constants from two
 * classes can address the same entry.
 */
using System;

namespace Ralsavel.Shared.Metadata
{
    public static class RuleSetMetadata
    {
        /// <summary>
        /// The key text is SetCreated, singular, unlike the member name.
        /// </summary>
        public const String SetsCreated = "SetCreated";
        public const String RulesSelected = "RulesSelected";
        public const String RulesExecuted = "RulesExecuted";
        public const String SetId = "SetId";
        public const String SelectedRule = "SelectedRule";
        public const String ExecutedRule = "ExecutedRule";
        public const String VariableChanged = "VariableChanged";
        public const String LastConflictStrategy = "LastConflictStrategy";
        public const String LastSelectionStrategy = "LastSelectionStrategy";
        public const String RollbackCount = "RollbackCount";
        public const String ConflictStrategy = "ConflictStrategy";
        public const String AggregationStrategy = "AggregationStrategy";
        public const String IntersectionStrategy = "IntersectionStrategy";
        public const String StatementAggregationStrategy = "StatementAggregationStrategy";
        public const String StatementIntersectionStrategy = "StatementIntersectionStrategy";
        public const String ConditionAggregationStrategy = "ConditionAggregationStrategy";
        public const String ConditionIntersectionStrategy = "ConditionIntersectionStrategy";
        public const String RuleIntersectionStrategy = "RuleIntersectionStrategy";
        public const String SelectionStrategy = "SelectionStrategy";
        /// <summary>
        /// Shares the text VersionsCount with VariableMetadata.VersionsCountThreshold.
        /// </summary>
        public const String VersionsCountThreshold = "VersionsCount";
        /// <summary>
        /// Abbreviated key CFThreshold, the same text VariableMetadata uses.
        /// </summary>
        public const String ConfidenceFactorThreshold = "CFThreshold";
        public const String CircularityThreshold = "CircularityThreshold";
        public const String CircularityGroupThreshold = "CircularityGroupThreshold";
        public const String MaxSetCount = "MaxSetCount";
        public const String MaxRollbackCount = "MaxRollbackCount";
        public const String FindMode = "FindMode";
        public const String SetMode = "SetMode";
        /// <summary>
        /// Same key text, ExecutionMode, as RuleMetadata.RuleExecutionMode.
        /// </summary>
        public const String RuleExecutionMode = "ExecutionMode";
        public const String ForbidRollbacking = "ForbidRollbacking";
        public const String ExecutionState = "ExecutionState";
    }
}
