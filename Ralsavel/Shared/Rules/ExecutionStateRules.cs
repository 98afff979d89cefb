/*
 * Two-way mapping between ExecutionState values and fixed string names, each string equal to the
 * name of the enum member it stands for. Parsing a string is strict and throws on unknown input,
 * while converting an unlisted enum value back returns null.
 */
using System;




namespace Ralsavel.Shared.Rules
{
    public static class ExecutionStateRules
    {
        /// <summary>
        /// Each constant is matched by a case of the same name in both switches, so adding a state
        /// means updating both methods.
        /// </summary>
        public const string Normal = "Normal";
        public const string Stop = "Stop";
        public const string StopNow = "StopNow";
        public const string Restart = "Restart";
        public const string RestartNow = "RestartNow";
        public const string Rollback = "Rollback";
        public const string RollbackNow = "RollbackNow";
        public const string Continue = "Continue";
        public const string None = "None";
        public const string RollbackAll = "RollbackAll";
        public const string Forbidden = "Forbidden";
        public const string NoProduction = "NoProduction";
        public const string Finish = "Finish";
        public const string Interrupt = "Interrupt";
        public const string Aborted = "Aborted";
        public const string AbortedAtTheEnd = "AbortedAtTheEnd";


        #region Interface

        /// <summary>
        /// Matching is exact and case-sensitive: "Stop" gives ExecutionState.Stop, while "stop" or
        /// " Stop" reaches the default branch.
        /// </summary>
        public static ExecutionState GetExecutionState(string value)
        {
            // null is rejected with ArgumentNullException before the switch, separately from
            // unknown strings.
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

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
                case None:
                    return ExecutionState.None;
                case RollbackAll:
                    return ExecutionState.RollbackAll;
                case Forbidden:
                    return ExecutionState.Forbidden;
                case NoProduction:
                    return ExecutionState.NoProduction;
                case Finish:
                    return ExecutionState.Finish;
                case Interrupt:
                    return ExecutionState.Interrupt;
                case Aborted:
                    return ExecutionState.Aborted;
                case AbortedAtTheEnd:
                    return ExecutionState.AbortedAtTheEnd;
                default:
                    // Unknown strings raise ArgumentException naming the value parameter, with the
                    // rejected text quoted in the message.
                    throw new ArgumentException(string.Format("Указано неверное значение свойства ExecutionState = \"{0}\".", value), "value");
            }
        }
        /// <summary>
        /// Inverse of the string overload for every listed member, so converting a valid name to a
        /// state and back returns the same name.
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
                case ExecutionState.None:
                    return None;
                case ExecutionState.RollbackAll:
                    return RollbackAll;
                case ExecutionState.Forbidden:
                    return Forbidden;
                case ExecutionState.NoProduction:
                    return NoProduction;
                case ExecutionState.Finish:
                    return Finish;
                case ExecutionState.Interrupt:
                    return Interrupt;
                case ExecutionState.Aborted:
                    return Aborted;
                case ExecutionState.AbortedAtTheEnd:
                    return AbortedAtTheEnd;
                default:
                    // Any value not listed above yields null rather than an exception, so callers
                    // must check the result.
                    return null;
            }
        }

        #endregion
    }
}
