/*
 * String collection of execution mode names; each constant's value equals its identifier, such as
 * "SetupGlobals", so the names can be checked against collection members.
 */
using Ralsavel.ObjectModel;

namespace Ralsavel.Shell
{
    public sealed class ShellExecutionMode : ObjectCollection<string>
    {
        public const string ForbidTransactions = @"ForbidTransactions";

        public const string KnowledgeExecution = @"KnowledgeExecution";

        public const string ConditionExecution = @"ConditionExecution";

        public const string SetupGlobals = @"SetupGlobals";

        public const string AllowExecutionStateChanging = @"AllowExecutionStateChanging";
    }
}
