using System;
using System.Threading;
using Ralsavel.Resources;
using Ralsavel.Shell.Inference;

namespace Ralsavel.Shell.Manager
{
    /// <summary>
    /// Представляет запись менеджера оболочки, которая содержит событие обработки движком прикладного решения порции входных данных.
    /// </summary>
    public sealed class ManagerRecord : IDisposable
    {
        /// <summary>
        /// Представляет объект для синхронизации доступа к ресурсам записи.
        /// </summary>
        private readonly object syncRoot = new object();

        #region Свойства

        /// <summary>
        /// Получает ссылку на прикладное окружение, с которым связана запись.
        /// </summary>
        /// <value>Прикладное окружение, с которым связана запись, или ничего, если запись не установлена.</value>
        public ShellEnvironment Environment
        {
            get
            {
                // Returns null once Dispose has cleared the inference unit.
                return object.ReferenceEquals(inferenceUnit, null) ? null : inferenceUnit.Environment;
            }
        }

        /// <summary>
        /// Получает ссылку на ресурсы, принадлежащие записи.
        /// </summary>
        /// <value>Ресурсы, принадлежащие записи, или ничего, если запись не установлена.</value>
        public ResourceCollection Resources
        {
            get
            {
                var environment = Environment;
                // Null whenever Environment is null, that is after Dispose.
                return object.ReferenceEquals(environment, null) ? null : environment.Resources;
            }
        }

        /// <summary>
        /// Получает ссылку на модуль логического вывода, выполняющий продвижение состояния прикладного решения.
        /// </summary>
        /// <value>Модуль логического вывода, выполняющий продвижение состояния прикладного решения, или ничего, если модуль логического вывода не установлен.</value>
        public IInferenceUnit InferenceUnit
        {
            get
            {
                return inferenceUnit;
            }
        }

        /// <summary>
        /// Получает приоритет потока, выполняющего продвижение состояния прикладного решения.
        /// </summary>
        /// <value>Приоритет потока, выполняющего продвижение состояния прикладного решения.</value>
        public ThreadPriority ThreadPriority
        {
            get
            {
                return threadPriority;
            }
        }

        /// <summary>
        /// Представляет приоритет потока, выполняющего продвижение состояния прикладного решения.
        /// </summary>
        private readonly ThreadPriority threadPriority;

        /// <summary>
        /// Получает состояние записи менеджера оболочки.
        /// </summary>
        /// <value>Состояние записи менеджера оболочки.</value>
        public ManagerRecordState State
        {
            get
            {
                return state;
            }

            private set
            {
                // The event is raised only on a real change; setting the same state twice raises
                // nothing.
                if (state != value)
                {
                    state = value;

                    // Handlers run synchronously on the calling thread, and from ProcessInference
                    // they run while syncRoot is held.
                    onStateChanged();
                }
            }
        }
        /// <summary>
        /// Представляет состояние записи менеджера оболочки.
        /// </summary>
        private ManagerRecordState state;

        /// <summary>
        /// Представляет модуль логического вывода продвижения состояния прикладного решения.
        /// </summary>
        private IInferenceUnit inferenceUnit;

        /// <summary>
        /// Получает результат логического вывода, выполняющегося в другом потоке.
        /// </summary>
        /// <value>Результат логического вывода, выполняющегося в другом потоке.</value>
        public Boolean InferenceResult { get; private set; }

        /// <summary>
        /// Получает признак того, высвобождены ли ресурсы записи.
        /// </summary>
        /// <value>Истина, если ресурсы записи высвобождены, иначе - ложь.</value>
        public Boolean IsDisposed { get; private set; }

        #endregion // Свойства

        #region События
        /// <summary>
        /// Вызывается всякий раз, когда меняется состояние записи.
        /// </summary>
        public event EventHandler StateChanged
        {
            add
            {
                EventHandler preHandler = _StateChanged;
                EventHandler currentHandler;

                // Subscribing takes no lock, so handlers may be added from any thread, including
                // from inside a handler while an action holds syncRoot.
                do
                {
                    currentHandler = preHandler;
                    var newHandler = (EventHandler)Delegate.Combine(currentHandler, value);

                    // Delegates are immutable, so Combine builds a new list; CompareExchange
                    // publishes it only if the field still holds the list it was built from, and
                    // otherwise the loop retries with the list another thread stored.
                    preHandler = Interlocked.CompareExchange(ref _StateChanged, newHandler, currentHandler);
                }
                while (preHandler != currentHandler);
            }
            remove
            {
                EventHandler preHandler = _StateChanged;
                EventHandler currentHandler;

                do
                {
                    currentHandler = preHandler;
                    var newHandler = (EventHandler)Delegate.Remove(currentHandler, value);

                    // Same compare-and-swap retry as subscribing; removing a handler that is not
                    // subscribed leaves the list as it was.
                    preHandler = Interlocked.CompareExchange(ref _StateChanged, newHandler, currentHandler);
                }
                while (preHandler != currentHandler);
            }
        }
        private EventHandler _StateChanged;
        #endregion // События


        #region События
        /// <summary>
        /// Вызывается всякий раз, когда заканчивается продвижение состояния прикладного решения.
        /// </summary>
        public event EventHandler ProcessFinished
        {
            // Uses the same lock-free compare-and-swap loops as StateChanged.
            add
            {
                EventHandler preHandler = _ProcessFinished;
                EventHandler currentHandler;

                do
                {
                    currentHandler = preHandler;
                    var newHandler = (EventHandler)Delegate.Combine(currentHandler, value);

                    preHandler = Interlocked.CompareExchange(ref _ProcessFinished, newHandler, currentHandler);
                }
                while (preHandler != currentHandler);
            }
            remove
            {
                EventHandler preHandler = _ProcessFinished;
                EventHandler currentHandler;

                do
                {
                    currentHandler = preHandler;
                    var newHandler = (EventHandler)Delegate.Remove(currentHandler, value);

                    preHandler = Interlocked.CompareExchange(ref _ProcessFinished, newHandler, currentHandler);
                }
                while (preHandler != currentHandler);
            }
        }
        private EventHandler _ProcessFinished;
        #endregion // События


        /// <summary>
        /// Вызывает событие ProcessFinished.
        /// </summary>
        private void onProcessFinished()
        {
            // Raised with this record as sender; nothing happens when no handler is subscribed.
            if (!object.ReferenceEquals(_ProcessFinished, null))
            {
                _ProcessFinished(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Вызывает событие StateChanged.
        /// </summary>
        private void onStateChanged()
        {
            if (!object.ReferenceEquals(_StateChanged, null))
            {
                _StateChanged(this, EventArgs.Empty);
            }
        }

        #region Конструкторы
        /// <summary>
        /// Инициализирует объект ManagerRecord.
        /// </summary>
        /// <param name="inferenceUnit">Представляет ссылку на модуль логического вывода, выполняющий продвижение состояния прикладного решения.</param>
        /// <param name="threadPriority">Представляет приоритет потока, выполняющего продвижение состояния прикладного решения.</param>
        /// <exception cref="ArgumentNullException"><paramref name="inferenceUnit"/> является ссылкой на ничто.</exception>
        /// <exception cref="ArgumentException">Модуль логического вывода <paramref name="inferenceUnit"/> не содержит действительной ссылки на объект <see cref="ShellEnvironment"/>.</exception>
        public ManagerRecord(IInferenceUnit inferenceUnit, ThreadPriority threadPriority)
        {
            // After these checks Environment is non-null for the whole life of the record, until
            // Dispose.
            if (object.ReferenceEquals(inferenceUnit, null))
            {
                throw new ArgumentNullException("inferenceUnit");
            }

            var environment = inferenceUnit.Environment;

            if (object.ReferenceEquals(environment, null))
            {
                throw new ArgumentException("Модуль логического вывода IInferenceUnit не содержит действительной ссылки на объект ShellEnvironment.", "inferenceUnit");
            }

            this.inferenceUnit = inferenceUnit;
            this.threadPriority = threadPriority;
        }
        #endregion // Конструкторы

        #region Методы

        /// <summary>
        /// Проверяет, высвобождены ли ресурсы записи, и генерирует исключение <see cref="ObjectDisposedException"/>, если записи высвобождены.
        /// </summary>
        /// <exception cref="ObjectDisposedException">Ресурсы записи уже высвобождены.</exception>
        private void CheckDisposed()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException("ManagerRecord");
            }
        }

        /// <summary>
        /// Высвобождает ресурсы объекта ManagerRecord. Метод предназначен для обобщённого высвобождения ресурсов объекта, не для прямых вызовов.
        /// </summary>
        /// <param name="disposing">Истина, если высвобождаются управляемые ресурсы, иначе - ложь.</param>
        private void Dispose(Boolean disposing)
        {
            // With disposing false nothing is released.
            if (disposing)
            {
                var lockTaken = false;

                try
                {
                    Monitor.Enter(syncRoot, ref lockTaken);

                    // Only null once a previous Dispose has run, which makes a second Dispose
                    // release nothing again.
                    if (!object.ReferenceEquals(Environment, null))
                    {
                        if (!object.ReferenceEquals(InferenceUnit, null))
                        {
                            // Globals are cleared before the environment is disposed, because
                            // clearGlobals still needs a live Environment.
                            clearGlobals();
                        }

                        Environment.Dispose();
                        // Clearing the unit makes Environment, Resources and InferenceUnit return
                        // null from now on.
                        inferenceUnit = null;
                    }

                    // From here every public action throws ObjectDisposedException through
                    // CheckDisposed.
                    IsDisposed = true;
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(syncRoot);
                    }
                }
            }
        }

        /// <summary>
        /// Выполняет указанное действие, если состояние записи - не "продвижение состояния" и не "высвобождено".
        /// </summary>
        /// <param name="action">Выполняемое действие.</param>
        private void doSyncActionIfNotProcessing(Action action)
        {
            var lockTaken = false;

            try
            {
                // lockTaken is set only once the lock is held, so the finally block exits only a
                // lock this call owns.
                Monitor.Enter(syncRoot, ref lockTaken);
                // Checked under the lock, so this cannot interleave with Dispose clearing the
                // inference unit.
                CheckDisposed();

                // Monitor is reentrant, so this check is what stops a handler on the running
                // thread from starting another run or touching globals mid-run; other threads
                // block on Enter until the action ends.
                if (State != ManagerRecordState.Processing)
                {
                    action();
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(syncRoot);
                }
            }
        }

        /// <summary>
        /// Очищает глобальные переменные прикладного окружения.
        /// </summary>
        private void clearGlobals()
        {
            // The unit's own context id is used here, whatever id was passed to InitializeGlobals.
            var contextId = InferenceUnit.ContextId;
            Environment.ClearGlobals(contextId);
        }

        /// <summary>
        /// Выполняет продвижение состояния прикладного решения.
        /// </summary>
        public void ProcessInference()
        {
            doSyncActionIfNotProcessing(
                () =>
                {
                    // Set inside the locked action, so StateChanged handlers always see Processing
                    // before the run and Idle after it.
                    State = ManagerRecordState.Processing;
                    try
                    {
                        // The result is kept so it can be read after ProcessFinished fires.
                        InferenceResult = InferenceUnit.ProcessInference();
                    }
                    finally
                    {
                        // ProcessFinished comes only after the state is back to Idle, so its handlers
                        // may start the next run or clear globals on the same thread.
                        State = ManagerRecordState.Idle;
                    }
                    onProcessFinished();
                }
            );
        }

        /// <summary>
        /// Выполняет очистку глобальных переменных прикладного окружения.
        /// </summary>
        public void ClearGlobals()
        {
            doSyncActionIfNotProcessing(
                () =>
                {
                    clearGlobals();
                }
            );
        }

        /// <summary>
        /// Выполняет инициализацию глобальных переменных прикладного окружения.
        /// </summary>
        /// <param name="contextId">Идентификатор контекста глобальных переменных прикладного окружения.</param>
        public void InitializeGlobals(Int32 contextId)
        {
            doSyncActionIfNotProcessing(
                () =>
                {
                    // The caller's context id is passed to the environment unchanged.
                    Environment.InitializeGlobals(contextId);
                }
            );
        }

        /// <summary>
        /// Выполняет высвобождение ресурсов объекта <see cref="ManagerRecord"/>.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion // Методы
    }
}
