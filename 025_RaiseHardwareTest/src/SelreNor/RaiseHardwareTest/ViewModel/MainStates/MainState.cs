namespace SelreNor.RaiseHardwareTest.ViewModel.MainStates
{
    /// <summary>
    /// Представляет базовый тип состояния главного представления
    /// </summary>
    /// <seealso cref="IMainState" />
    internal abstract class MainState : IMainState
    {
        /// <summary>
        /// All fields are set once in the constructor, so a state's status and flags never change
        /// afterwards; ConnectHardware and DisconnectHardware do nothing unless a derived state
        /// overrides them.
        /// </summary>
        private readonly string statusText;

        /// <summary>
        /// The flags are stored as given and are not checked against each other, so each derived
        /// state must pass a consistent combination itself.
        /// </summary>
        private readonly bool isConnected;
        private readonly bool isConnecting;
        private readonly bool isDisconnected;
        private readonly bool isEngineRunning;

        /// <summary>
        /// Null by default; this class only stores and exposes the key and never acts on it.
        /// </summary>
        private readonly string doneStateKey;

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="MainState" /> с заданными параметрами состояния
        /// </summary>
        /// <param name="statusText">Текст статуса</param>
        /// <param name="doneStateKey">Ключ перечисления, содержащего состояния, после которых следует вызвать обработчик перехода. По умолчанию <c>null</c>.</param>
        /// <param name="isConnected">Флаг, значение которого указывает, что осуществлено подключение к оборудованию. По умолчанию <c>false</c>.</param>
        /// <param name="isConnecting">Флаг, значение которого указывает, что осуществляется подключение к оборудованию. По умолчанию <c>false</c>.</param>
        /// <param name="isDisconnected">Флаг, значение которого указывает, что выполнено отключение от оборудования. По умолчанию <c>false</c>.</param>
        /// <param name="isEngineRunning">Флаг, значение которого указывает, что двигатели запущены. По умолчанию <c>false</c>.</param>
        protected MainState(string statusText, string doneStateKey = null,
            bool isConnected = false, bool isConnecting = false, bool isDisconnected = false, bool isEngineRunning = false)
        {
            // Stored as given, null included; StatusText returns it unchanged.
            this.statusText = statusText;
            this.doneStateKey = doneStateKey;

            this.isConnected = isConnected;
            this.isConnecting = isConnecting;
            this.isDisconnected = isDisconnected;
            this.isEngineRunning = isEngineRunning;
        }

        /// <summary>
        /// Осуществляет реакцию приложения на команду подключения к оборудованию
        /// </summary>
        /// <param name="viewModel">Представление модели главного предствления</param>
        /// <param name="viewModelData">Данные модели главного представления</param>
        public virtual void ConnectHardware(MainViewModel viewModel, MainViewModelData viewModelData)
        { }

        /// <summary>
        /// Осуществляет реакцию приложения на команду отключения от оборудования
        /// </summary>
        /// <param name="viewModel">Представление модели главного предствления</param>
        /// <param name="viewModelData">Данные модели главного представления</param>
        public virtual void DisconnectHardware(MainViewModel viewModel, MainViewModelData viewModelData)
        { }

        /// <summary>
        /// Получает текст состояния
        /// </summary>
        public string StatusText
        {
            get { return statusText; }
        }
        /// <summary>
        /// Получает ключ перечисления, содержащего состояния, после которых следует вызвать обработчик перехода
        /// </summary>
        public string DoneStateKey
        {
            get { return doneStateKey; }
        }
        /// <summary>
        /// Получает флаг, значение которого указывает, что осуществлено подключение к оборудованию
        /// </summary>
        public bool IsConnected
        {
            get { return isConnected; }
        }
        /// <summary>
        /// Получает флаг, значение которого указывает, что осуществляется подключение к оборудованию
        /// </summary>
        public bool IsConnecting
        {
            get { return isConnecting; }
        }
        /// <summary>
        /// Получает флаг, значение которого указывает, что выполнено отключение от оборудования
        /// </summary>
        public bool IsDisconnected
        {
            get { return isDisconnected; }
        }
        /// <summary>
        /// Получает флаг, значение которого указывает, что двигатели запущены
        /// </summary>
        public bool IsEngineRunning
        {
            get { return isEngineRunning; }
        }
    }
}
