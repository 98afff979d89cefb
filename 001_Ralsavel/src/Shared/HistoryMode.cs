namespace Ralsavel.Shared
{
    /// <summary>
    /// Controls how much history is recorded during execution.
    /// </summary>
    public enum HistoryMode
    {
        /// <summary>
        /// Defines a history mode that uses a full history.
        /// </summary>
        Normal,

        /// <summary>
        /// Defines a history mode that uses a text-only history.
        /// </summary>
        TextOnly,

        /// <summary>
        /// Defines a history mode that doesn't use a history function.
        /// </summary>
        None
    }
}
