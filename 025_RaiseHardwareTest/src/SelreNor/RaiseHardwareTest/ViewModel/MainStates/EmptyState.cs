namespace SelreNor.RaiseHardwareTest.ViewModel.MainStates
{
    /// <summary>
    /// Represents empty state of the application GUI.
    /// </summary>
    internal sealed class EmptyState : MainState
    {
        /// <summary>
        /// Initializes a new instance of <see cref="EmptyState"/> class.
        /// </summary>
        /// <param name="statusText">Status text.</param>
        /// <param name="doneStateKey">State key that should be set automatically when operations completed.</param>
        public EmptyState(string statusText, string doneStateKey = null)
            : base(statusText, doneStateKey)
        {
        }
    }
}
