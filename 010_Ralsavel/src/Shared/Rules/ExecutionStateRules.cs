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


        #region Interface

        public static ExecutionState GetExecutionState(string value)
        {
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
                default:
                    throw new ArgumentException(string.Format("Указано неверное значение свойства ExecutionState = \"{0}\".", value), "value");
            }
        }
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
                default:
                    return null;
            }
        }

        #endregion
    }
}
