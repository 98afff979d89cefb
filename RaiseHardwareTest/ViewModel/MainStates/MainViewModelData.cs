namespace RaiseHardwareTest.ViewModel.MainStates {
    using System;
    using Raise.Hardware;
    using System.Runtime.CompilerServices;
    using System.Diagnostics.Contracts;
    using System.Diagnostics.CodeAnalysis;
    using Raise.Presentation.Localization;

    /// <summary>
    /// Keeps the hardware link data and the current main state, and raises StateChanged whenever a
    /// state is set.
    /// </summary>
    internal sealed class MainViewModelData : ILocalizable {
        private readonly Func<MainStatePool> statePoolCreator;
        private readonly Object syncObject = new Object();
        private MainStatePool statePool;
        private string currentStateKey;

        public MainViewModelData(Func<MainStatePool> statePoolCreator) {
            Contract.Requires(statePoolCreator != null);

            this.statePoolCreator = statePoolCreator;
            // Built eagerly so the statePool invariant holds from construction on.
            this.statePool = statePoolCreator();
        }

        /// <summary>
        /// Updates the state pool connected to these instance.
        /// </summary>
        private void updateStatePool() {
            var newStatePool = this.statePoolCreator();
            this.statePool = newStatePool;
        }

        /// <summary>
        /// Updates the state connected to these instance using the current state key.
        /// </summary>
        private void updateState() {
            // The monitor is re-entrant, so taking it here and again below from inside SetState
            // does not deadlock.
            lock (this.syncObject) {
                // A fresh pool is built on every state change, so the returned state is a new
                // instance made with the current resource texts.
                this.updateStatePool();
                var newState = this.statePool.GetState(this.currentStateKey);

                lock (this.syncObject) {
                    this.State = newState;
                }

                // Raised while the lock is still held, so handlers run on this thread inside the
                // lock.
                this.OnStateChanged();
            }
        }

        [ContractInvariantMethod]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic",
            Justification = "Required for code contracts.")]
        private void ObjectInvariant() {
            Contract.Invariant(this.statePool != null);
        }

        public IRobotHardware Hardware { get; set; }
        public bool HardwareNeedsReinit { get; set; }

        public IMainState State { get; private set; }

        public event EventHandler StateChanged;

        private void OnStateChanged() {
            var del = this.StateChanged;

            if (del != null)
                del(this, EventArgs.Empty);
        }

        /// <summary>
        /// A null or unregistered key fails in GetState, after currentStateKey has already been
        /// overwritten.
        /// </summary>
        public void SetState(string stateKey) {
            lock (this.syncObject) {
                this.currentStateKey = stateKey;
                this.updateState();
            }
        }

        public void ResetHardware() {
            this.HardwareNeedsReinit = true;
        }

        /// <summary>
        /// Rebuilds the current state from a fresh pool, so its status text comes from the current
        /// culture; before the first SetState the key is null and GetState throws.
        /// </summary>
        public void UpdateLocalization() {
            this.updateState();
        }
    }
}
