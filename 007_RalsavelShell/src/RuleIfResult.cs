/*
 * Holds the result of Rule.IfStatement, the execution type plus then and else confidence factors,
 * set once through the constructor.
 */
using Ralsavel.Shell.History;

namespace Ralsavel.Shell
{
    public sealed class RuleIfResult
    {
        public ConfidenceFactor ThenConfidenceFactor { get; private set; }

        public ConfidenceFactor ElseConfidenceFactor { get; private set; }

        public RuleExecutionType ExecutionType { get; private set; }

        /// <summary>
        /// Values are kept as given; Rule.IfStatement passes Zero as the else confidence.
        /// </summary>
        public RuleIfResult(Rule rule, RuleExecutionType executionType, ConfidenceFactor thenConfidenceFactor, ConfidenceFactor elseConfidenceFactor)
        {
            this.ExecutionType = executionType;
            this.ThenConfidenceFactor = thenConfidenceFactor;
            this.ElseConfidenceFactor = elseConfidenceFactor;
        }
    }
}
