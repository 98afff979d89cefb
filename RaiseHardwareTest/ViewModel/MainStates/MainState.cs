using System.Diagnostics.Contracts;

namespace RaiseHardwareTest.ViewModel.MainStates
{
    /// <summary>
    /// Состояние MainViewModel.
    /// </summary>
    internal abstract class MainState : IMainState
    {
        /// <summary>
        /// Текст состояния.
        /// </summary>
        private readonly string statusText;
        /// <summary>
        /// Подключен ли клиент.
        /// </summary>
        private readonly bool isConnected;
        /// <summary>
        /// Устанавливается ли подключение.
        /// </summary>
        private readonly bool isConnecting;
        /// <summary>
        /// Находится ли клиент в состоянии отсоединения.
        /// </summary>
        private readonly bool isDisconnected;
        /// <summary>
        /// Запущен ли двигатель.
        /// </summary>
        private readonly bool isEngineRunning;
        /// <summary>
        /// Строковый ключ состояния, с которым осуществляется выход.
        /// </summary>
        private readonly string doneStateKey;

        #region Constructors

        /// <summary>
        /// Создает состояние с текстом, ключом завершающего состояния и флагами состояния.
        /// </summary>
        protected MainState(string statusText, string doneStateKey = null,
            bool isConnected = false, bool isConnecting = false, bool isDisconnected = false, bool isEngineRunning = false)
        {
            Contract.Requires(statusText != null);

            this.statusText = statusText;
            this.doneStateKey = doneStateKey;
            this.isConnected = isConnected;
            this.isConnecting = isConnecting;
            this.isDisconnected = isDisconnected;
            this.isEngineRunning = isEngineRunning;
        }
        #endregion
        #region Methods

        #region ConnectHardware

        /// <summary>
        /// Подключается к роботу.
        /// </summary>
        /// <param name="viewModel">Ссылка на главное контекст представления с данными состояния.</param>
        /// <param name="viewModelData">Данные о результате и состоянии подключения.</param>
        public virtual void ConnectHardware(MainViewModel viewModel, MainViewModelData viewModelData)
        {
            // Both base implementations only check their arguments and do nothing else, so a state
            // that does not override a command leaves the view model and its data untouched.
            Contract.Requires(viewModel != null);
            Contract.Requires(viewModelData != null);
        }
        #endregion
        #region DisconnectHardware

        /// <summary>
        /// Отключается от робота.
        /// </summary>
        /// <param name="viewModel">Ссылка на главное контекст представления с данными состояния.</param>
        /// <param name="viewModelData">Данные о результате и состоянии отключения.</param>
        public virtual void DisconnectHardware(MainViewModel viewModel, MainViewModelData viewModelData)
        {
            Contract.Requires(viewModel != null);
            Contract.Requires(viewModelData != null);
        }
        #endregion

        /// <summary>
        /// Прерывает работу двигателей; по умолчанию ничего не делает.
        /// </summary>
        public virtual void AbortEngineWorking(MainViewModel viewModel, MainViewModelData viewModelData)
        {
        }

        #endregion
        #region Properties

        /// <summary>
        /// Возвращает текст состояния.
        /// </summary>
        public string StatusText
        {
            get
            {
                string result = statusText;

                // Code Contracts lets Ensures follow an assignment inside a getter; this promise
                // depends on the class invariant, which requires statusText to be non-null.
                Contract.Ensures(Contract.Result<string>() != null);

                return result;
            }
        }
        /// <summary>
        /// Возвращает строковый ключ состояния, с которым осуществляется выход.
        /// </summary>
        public string DoneStateKey
        {
            get
            {
                // This key may be null, since no invariant or postcondition covers it.
                string result = doneStateKey;

                return result;
            }
        }
        /// <summary>
        /// Возвращает, подключен ли клиент.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                bool result = isConnected;

                return result;
            }
        }
        /// <summary>
        /// Возвращает, устанавливатся ли подключение.
        /// </summary>
        public bool IsConnecting
        {
            get
            {
                bool result = isConnecting;

                return result;
            }
        }
        /// <summary>
        /// Возвращает, отключен ли клиент.
        /// </summary>
        public bool IsDisconnected
        {
            get
            {
                bool result = isDisconnected;

                return result;
            }
        }
        /// <summary>
        /// Возвращает, запущен ли двигатель.
        /// </summary>
        public bool IsEngineRunning
        {
            get
            {
                bool result = isEngineRunning;

                return result;
            }
        }

        #endregion
        #region Contracts

        /// <summary>
        /// The Code Contracts rewriter checks this method after every public member, so statusText
        /// must never be null once construction is done.
        /// </summary>
        [ContractInvariantMethod]
        protected virtual void Invariant()
        {
            Contract.Invariant(this.statusText != null);
        }
        #endregion
    }

    /// <summary>
    /// Состояние подключения к роботу.
    /// </summary>
    internal sealed partial class ConnectingState : MainState
    {
        #region Constructors

        #endregion
        #region Methods

        #endregion
        #region Properties

        #endregion
        #region Contracts

        /// <summary>
        /// The override calls the base so the statusText rule still applies to this state, and any
        /// rule added here comes on top of it.
        /// </summary>
        [ContractInvariantMethod]
        protected override void Invariant()
        {
            base.Invariant();
        }
        #endregion
    }
}
