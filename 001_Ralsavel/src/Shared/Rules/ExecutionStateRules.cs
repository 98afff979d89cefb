/*
 * Converts between ExecutionState values and their string names in both directions, each constant
 * spelling its enum member exactly. Parsing is exact and case-sensitive; unknown text, including
 * null, throws ArgumentException, while formatting returns null for an undefined numeric value.
 */
using System;

namespace Ralsavel.Shared.Rules
{
    public static class ExecutionStateRules
    {
        public const string Normal = "Normal";
        public const string Stop = "Stop";
        public const string StopNow = "StopNow";
        public const string Restart = "Restart";
        public const string RestartNow = "RestartNow";
        public const string Rollback = "Rollback";
        public const string RollbackNow = "RollbackNow";
        public const string Continue = "Continue";

        /// <summary>
        /// Case-sensitive match on the constants; "Stop" gives ExecutionState.Stop, but "stop"
        /// throws.
        /// </summary>
        public static ExecutionState GetExecutionState(string value)
        {
            switch (value)
            {
                case Normal:
                    return ExecutionState.Normal;
                case Stop:
                    return ExecutionState.Stop;
                case StopNow:
                    return ExecutionState.StopNow;
                case Restart:
                    return ExecutionState.Restart;
                case RestartNow:
                    return ExecutionState.RestartNow;
                case Rollback:
                    return ExecutionState.Rollback;
                case RollbackNow:
                    return ExecutionState.RollbackNow;
                case Continue:
                    return ExecutionState.Continue;
                // Null matches no case and ends here; the message quotes the value, which appears
                // empty for null, and names the parameter value.
                default:
                    throw new ArgumentException(
                        String.Format("Unknown execution state identifier: \"{0}\".", value), "value");
            }
        }

        /// <summary>
        /// Inverse of the parser, so a round trip of any named member returns it unchanged.
        /// </summary>
        public static string GetExecutionState(ExecutionState value)
        {
            switch (value)
            {
                case ExecutionState.Normal:
                    return Normal;
                case ExecutionState.Stop:
                    return Stop;
                case ExecutionState.StopNow:
                    return StopNow;
                case ExecutionState.Restart:
                    return Restart;
                case ExecutionState.RestartNow:
                    return RestartNow;
                case ExecutionState.Rollback:
                    return Rollback;
                case ExecutionState.RollbackNow:
                    return RollbackNow;
                case ExecutionState.Continue:
                    return Continue;
            }
            // Reached only for a value outside the eight named members, e.g. (ExecutionState)42.
            return null;
        }
    }
}
