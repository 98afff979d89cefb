namespace Ralsavel.Shell
{
    using Console;

    /// <summary>
    /// Представляет триггерное знание.
    /// </summary>
    /// <remarks>
    /// Триггерные знания предоставляют знания, которые срабатывают только при определённых условиях.
    /// Триггерные знания имеют только одно утверждение - <see cref="ResponseStatement"/>.
    /// </remarks>
    /// <include file="Doc/MainDocs.xml" path="Main/ObjectState/*"/>
    public abstract class TriggerKnowledge : Knowledge
    {
        #region Поля и свойства

        // ссылка на объект, используемый для учёта доступа к методам.
        private readonly object methodCheckingObject = new object();

        #endregion

        #region Методы

        /// <summary>
        /// This must run before the user step. It lets the CheckMethodAccess call in
        /// responseStatement accept the call made through ResponseStatement.
        /// </summary>
        private void provideMethodAccess()
        {
            MethodAccessProvider.SetCheckingObject(methodCheckingObject);
        }

        /// <summary>
        /// Производит обработку ответа.
        /// </summary>
        /// <returns>
        /// Ответ на вопрос о том, нужно ли переключиться на следующее знание, после 
        /// того как данное <see cref="Knowledge"/> сработало.
        /// </returns>
        /// <include file="MethodFlags.xml" path="MethodFlags/ResponseStatement/*"/>
        protected virtual bool responseStatement()
        {
            // This guard stops the step from running except through the ResponseStatement wrapper.
            // The default answer true lets the following knowledge run.
            CheckMethodAccess();
            return true;
        }

        #endregion

        #region Конструкторы

        /// <summary>
        /// Инициализирует новый экземпляр типа <see cref="TriggerKnowledge"/>.
        /// </summary>
        /// <param name="name">
        /// Имя знания.
        /// </param>
        /// <param name="description">
        /// Описание знания.
        /// </param>
        /// <param name="environment">
        /// Оболочка, членом которой является данное знание.
        /// </param>
		/// <param name="metadata">
		/// Метаданные знания. По умолчанию - <see langword="null"/>.
		/// </param>
		/// <exception cref="System.ArgumentNullException">
		/// <paramref name="name"/> или <paramref name="environment"/> - <see langword="null"/> или <see cref="System.DBNull"/>.
		/// </exception>
		/// <exception cref="System.ObjectDisposedException">Объект уже был освобождён и больше не доступен для вызова.</exception>
		/// <exception cref="System.InvalidOperationException">Был достигнут лимит числа выделенных идентификаторов данного типа.</exception>
		/// <include file="Doc/MainDocs.xml" path="Main/ObjectState/*"/>
        protected TriggerKnowledge(string name, string description, ShellEnvironment environment, 
            ShellMetadata metadata = null) : base(name, description, environment, metadata, false)
        {
            // The provider is bound to this instance's private token, so only this knowledge can
            // grant access to its own protected steps.
            MethodAccessProvider = new KnowledgeMethodAccessProvider(methodCheckingObject);
        }

        #endregion

        #region Обёртки

        /// <summary>
        /// Начинает инициализированный пользователем код для обработки ответа в режимах выполнения 
        /// "KnowledgeExecution", "SetupGlobals" и "AllowExecutionStateChanging".
        /// Возвращаемая моделью выполнения булевая переменная выполнения знания сохраняется и будет возвращена 
        /// из данного метода, когда обработка ответа закончится.
        /// </summary>
        /// <returns>
        /// Ответ, определяющий, будут ли выполняться знания, следующие за данным (<see langword="true"/>) 
        /// или в выполнении будут пропущены (<see langword="false"/>).
        /// </returns>
        /// <exception cref="System.InvalidOperationException">
        /// Ответ был вызван уже во время выполнения.
        /// </exception>
		/// <exception cref="System.ObjectDisposedException">Объект уже был освобождён и больше не доступен для вызова.</exception>
		/// <include file="Doc/MainDocs.xml" path="Main/ObjectState/*"/>
        [KnowledgeExecutionProhibited]
        public bool ResponseStatement()
        {
            // This is checked outside the synchronized block, so a call made while knowledge is
            // executing fails before any lock or transaction point is taken.
            CheckKnowledgeExecution();

            // The value stays false unless the delegate reaches the assignment. In that case the
            // following knowledge is skipped.
            bool result = false;
            Environment.ExecuteInSync(() =>
            {
                // The transaction point is set before user code runs, so the check at the end
                // covers exactly the changes this response made.
                SetTransactionsPoint();
                provideMethodAccess();
                // The user step runs with only these three modes enabled. Its boolean becomes the
                // return value of this method.
                result = Environment.ExecuteInMode(responseStatement,
                    new string[] { "KnowledgeExecution", "SetupGlobals", "AllowExecutionStateChanging" });
                // This runs only if responseStatement returned without throwing. The label names
                // the step in any report the check produces.
                CheckTransactions("Response");
            });
            return result;
        }

        #endregion
    }
}
