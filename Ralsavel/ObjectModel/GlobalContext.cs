namespace Ralsavel.ObjectModel
{
    /// <summary>
    /// Specifies base scheme for global context that is thread-safe.
    /// </summary>
    /// <typeparam name="TItem">Type of current global context item.</typeparam>
    /// <typeparam name="TInstance">Type of global context targeted.</typeparam>
    public abstract class GlobalContext<TItem, TInstance> : Singleton<TInstance>, IContext<TItem>
        where TItem : class
        where TInstance : GlobalContext<TItem, TInstance>
    {
        #region Constants.

        private const string checkExceptionType = "GlobalContextCheckNotPassed";

        #endregion

        private readonly Context<TItem> context;

        /// <summary>
        /// Initializes new instance of <see cref="GlobalContext&lt;TItem, TInstance&gt;"/>. Specifies context manager implementation scheme.
        /// </summary>
        /// <param name="checkMessage">Message to <see cref="RalsavelBaseException"/> that should be thrown in case of failed <see cref="Check()"/>.</param>
        protected
        GlobalContext(string checkMessage)
            : base()
        {
            // Every check failure uses the shared "GlobalContextCheckNotPassed" type; only the
            // message differs per subclass.
            this.context = new Context<TItem>(checkExceptionType, checkMessage);
        }

        /// <summary>
        /// Initializes new instance of <see cref="GlobalContext&lt;TItem, TInstance&gt;"/>. Specifies context manager implementation scheme with default check exception message.
        /// </summary>
        protected
        GlobalContext()
            : this(RalsavelBaseException.GetMessage(checkExceptionType)) { }

        /// <summary>
        /// See <see cref="IContext&lt;TItem&gt;"/>.
        /// </summary>
        public TItem Current
        {
            get { return this.context.Current; }
        }

        /// <summary>
        /// Sets specified item as current.
        /// </summary>
        /// <param name="item">The item to set as current.</param>
        public void Set(TItem item)
        {
            this.context.Set(item);
        }

        /// <summary>
        /// See <see cref="IContext&lt;TItem&gt;"/>.
        /// </summary>
        public TItem Reset()
        {
            return this.context.Reset();
        }

        /// <summary>
        /// See <see cref="IContext&lt;TItem&gt;"/>.
        /// </summary>
        public void Check()
        {
            this.context.Check();
        }

        /// <summary>
        /// Gets value of <see cref="Current"/> item of instance of current <typeparamref name="TInstance"/>.
        /// </summary>
        public static TItem CurrentContext
        {
            get
            {
                // Получить экземпляр объекта, проверить и вернуть контекст
                TInstance instance = GlobalContext<TItem, TInstance>.Instance;
                // Check runs before Current is read, so callers never get a value from a context
                // that failed its check; failure throws.
                instance.Check();
                return instance.Current;
            }
        }
    }
}
