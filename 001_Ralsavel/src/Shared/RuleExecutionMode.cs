namespace Ralsavel.Shared
{
    /// <summary>
    /// Defines possible execution modes when rules are executing.
    /// </summary>
    public enum RuleExecutionMode
    {
        /// <summary>
        /// Defines the default execution mode.
        /// </summary>
        Default,

        /// <summary>
        /// Defines that the best modification is selected.
        /// </summary>
        Best,

        /// <summary>
        /// Defines that any available modification is selected.
        /// </summary>
        All
    }
}
