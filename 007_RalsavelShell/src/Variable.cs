using System;
using System.Diagnostics.Contracts;
using System.Xml.Serialization;
using Ralsavel.Shared;
using Ralsavel.Shared.Rules;
using Ralsavel.Shell.Console;
using Ralsavel.Shell.History;
using Ralsavel.Shell.Internal;
using Ralsavel.Shell.Logging;
using Ralsavel.Shell.Metadata;
using Ralsavel.Shell.Properties;
using Ralsavel.Shell.Rules;
using Ralsavel.Shell.Rules.Operators;
using Ralsavel.Shell.Rules.Statements;

namespace Ralsavel.Shell
{
	/// <summary>
	/// Определяет логическую переменную.
	/// </summary>
	public abstract class Variable : KnowledgeComprisingDomains, IResettable
	{
		#region Handling
		/// <summary>
		/// Обработчик изменения типа поиска значения переменной в метаданных.
		/// </summary>
		class metadataFindModeHandler : MetadataItemHandler
		{
			public Variable Variable { get; set; }

			/// <summary>
			/// Метод, вызываемый при изменении значения варианта поиска переменной.
			/// </summary>
			/// <param name="sender">Элемент метаданных, значение которого изменилось.</param>
			protected override void OnValueChanged(MetadataItem sender)
			{

			}
		}

		/// <summary>
		/// Обработчик изменения типа установки значения переменной в метаданных.
		/// </summary>
		class metadataSetModeHandler : MetadataItemHandler
		{
			public Variable Variable { get; set; }

			/// <summary>
			/// Метод, вызываемый при изменении значения варианта установки значения переменной.
			/// </summary>
			/// <param name="sender">Элемент метаданных, значение которого изменилось.</param>
			protected override void OnValueChanged(MetadataItem sender)
			{

			}
		}

		/// <summary>
		/// Предоставляет доступ к закрытым членам .
		/// </summary>
		readonly object methodCheckingObject;

		/// <summary>
		/// Значение переменной.
		/// </summary>
		VariableValue value;

		/// <summary>
		/// Варианты для поиска значения переменной.
		/// </summary>
		VariableFindMode findMode;

		/// <summary>
		/// Тип установки значения переменной.
		/// </summary>
		VariableSetMode setMode;

		/// <summary>
		/// Элемент метаданных, хранящий вариант поиска значения переменной.
		/// </summary>
		MetadataItem findModeItem;

		/// <summary>
		/// Элемент метаданных, хранящий тип установки значения переменной.
		/// </summary>
		MetadataItem setModeItem;

		/// <summary>
		/// Обработчик изменения варианта поиска в метаданных.
		/// </summary>
		metadataFindModeHandler handlerMetadataFindMode;

		/// <summary>
		/// Обработчик изменения типа установки в метаданных.
		/// </summary>
		metadataSetModeHandler handlerMetadataSetMode;

		/// <summary>
		/// Обеспечивает доступ к методам, не доступным при записи в базу знаний.
		/// </summary>
		void provideMethodAccess()
		{

		}

		/// <summary>
		/// Инициализировать обработчики событий.
		/// </summary>
		void initHandlers()
		{
		}

		/// <summary>
		/// Выполняется после выполнения утверждения, определяющего способ поиска значения данной переменной.
		/// </summary>
		void onFindExecuted()
		{

		}

		/// <summary>
		/// Выполняется при инициализации переменной.
		/// </summary>
		[KnowledgeExecutionProhibited]
		void onInitialized()
		{

		}

		/// <summary>
		/// Выполняется после завершения выполнения сценария.
		/// </summary>
		[KnowledgeExecutionProhibited]
		void onCompleted()
		{

		}

		/// <summary>
		/// Происходит при изменении типа установки значения переменной.
		/// </summary>
		void onSetModeChanged()
		{

		}

		/// <summary>
		/// Происходит при изменении варианта поиска значения переменной.
		/// </summary>
		void onFindModeChanged()
		{

		}

		/// <summary>
		/// Увеличивает счетчик запросов значения переменной в метаданных.
		/// </summary>
		void incrementDemandsCount()
		{
			// Each call adds one to the shell-wide Int64 counter stored under the "DemandsCount"
			// metadata key, so the counter grows by one per demand for this variable's value.
			Metadata.IncrementInt64(Knowledge.GetShellMetadata("DemandsCount"), 1L);
		}
		#endregion

		#region Methods
		/// <summary>
		/// Выполняет заданное завершающее на верхнем уровне действие над переменной.
		/// </summary>
		/// <param name="action">Выполняемое действие.</param>
		/// <param name="variableType">Тип, соответствующий типу, указываемому в утверждении о переменной.</param>
		void executeTerminalStatement(ShellEnvironmentAction action, HistoryVariableType variableType)
		{

		}

		/// <summary>
		/// Проверяет, не установлены ли внутри утверждения поиска транзакции установки значений переменной.
		/// </summary>
		void checkTransactionsInsideFind()
		{

		}

		/// <summary>
		/// Сбрасывает метаданные переменной.
		/// </summary>
		static void resetMetadata(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Производит поиск значения переменной.
		/// </summary>
		protected virtual void findStatement()
		{

		}

		/// <summary>
		/// Производит инициализацию переменной.
		/// </summary>
		protected virtual void initializationStatement()
		{

		}

		/// <summary>
		/// Выполняет завершающие действия.
		/// </summary>
		protected virtual void completionStatement()
		{

		}

		/// <summary>
		/// Выполняет сброс переменной.
		/// </summary>
		protected virtual void reset()
		{

		}
		#endregion

		#region Behavior
		/// <summary>
		/// Устанавливает значение.
		/// </summary>
		/// <param name="value">Устанавливаемое значение.</param>
		/// <param name="useCurrentConfidenceFactor">Определяет, следует ли массово заменять коэффициенты уверенности версий.</param>
		/// <returns>Значение, полученное в результате установки.</returns>
		VariableValue set(VariableValue value, bool useCurrentConfidenceFactor)
		{
			return null;
		}

		#endregion

		#region Public members
		/// <summary>
		/// Вызывается после завершения утверждения, определяющего логику поиска значений данной переменной.
		/// </summary>
		public event EventHandler FindExecuted;

		/// <summary>
		/// Вызывается во время инициализации переменной.
		/// </summary>
		public event EventHandler Initialized;

		/// <summary>
		/// Вызывается после завершения выполнения сценария.
		/// </summary>
		public event EventHandler Completed;

		/// <summary>
		/// Возвращает или задает значение переменной.
		/// </summary>
		public VariableValue Value
		{
			// The getter returns the stored value object itself, so callers that change it in
			// place change this variable's value.
			get { return value; }
			// This is a plain field assignment. No type check, transaction processing or
			// Set/Include logic runs on this path.
			set { this.value = value; }
		}

		/// <summary>
		/// Возвращает тип переменной.
		/// </summary>
		public VariableType VariableType { get; private set; }

		/// <summary>
		/// Возвращает значение, указывающее, было ли выполнено утверждение, определяющего способ поиска значения данной переменной.
		/// </summary>
		public bool FindStatementExecuted { get; private set; }

		/// <summary>
		/// Возвращает значение, указывающее, определен ли метод или правило для выполнения.
		/// </summary>
		public bool IsStatementDefined { get; private set; }

		/// <summary>
		/// Возвращает или задает варианты для поиска значения переменной.
		/// </summary>
		public VariableFindMode FindMode
		{
			// This reads and writes only the field. The metadata item and handler kept for the
			// find mode are not touched here.
			get { return findMode; }
			set { findMode = value; }
		}

		/// <summary>
		/// Возвращает или задает тип установки значения переменной.
		/// </summary>
		public VariableSetMode SetMode
		{
			// As with FindMode, this changes only the field and not the metadata item that holds
			// the set mode.
			get { return setMode; }
			set { setMode = value; }
		}

		/// <summary>
		/// Возвращает коллекцию переменных, которые используются в утверждении, определяющего способ поиска и инициализации значения данной переменной.
		/// </summary>
		public VariableLinkCollection FindUsingVariables { get; private set; }

		/// <summary>
		/// Возвращает значение, указывающее, найдено ли значение переменной, отличное от пустого.
		/// </summary>
		public bool IsSuccess
		{
			// FindStatementExecuted is tested first, so Value.IsNull() is evaluated only after the
			// find statement has run. A value assigned before that point never counts as success.
			get { return FindStatementExecuted && !Value.IsNull(); }
		}

		/// <summary>
		/// Проверяет, что тип переменнной может быть присвоен данному объекту.
		/// </summary>
		/// <param name="obj">Объект для проверки.</param>
		/// <returns>true, если объект может быть присвоен переменной.</returns>
		public bool IsCorrectType(object obj)
		{
			return false;
		}

		/// <summary>
		/// Проверяет, что переменная может принимать с данным объектом. Бросает исключение, если нет.
		/// </summary>
		/// <param name="obj">Объект для проверки.</param>
		public void CheckObjectType(object obj)
		{

		}

		/// <summary>
		/// Выполняет утверждение, определяющее способ поиска значения данной переменной.
		/// </summary>
		[KnowledgeExecutionProhibited]
		public void FindStatement()
		{

		}

		/// <summary>
		/// Выполняет утверждение, определяющее способ инициализации переменной.
		/// </summary>
		[KnowledgeExecutionProhibited]
		public void InitializationStatement()
		{

		}

		/// <summary>
		/// Выполняет утверждение, определяющее завершающие действия.
		/// </summary>
		[KnowledgeExecutionProhibited]
		public void CompletionStatement()
		{

		}

		/// <summary>
		/// Возвращает варианты для поиска значения переменной.
		/// </summary>
		/// <returns>Значение <see cref="VariableFindMode"/>.</returns>
		public VariableFindMode GetFindMode()
		{
			return default(VariableFindMode);
		}

		/// <summary>
		/// Возвращает тип установки значения переменной.
		/// </summary>
		/// <returns>Значение <see cref="VariableSetMode"/>.</returns>
		public VariableSetMode GetSetMode()
		{
			return default(VariableSetMode);
		}

		/// <summary>
		/// Обновляет значение данной переменной.
		/// </summary>
		public void Update()
		{

		}

		/// <summary>
		/// Запрашивает у пользователя значение переменной.
		/// </summary>
		/// <param name="message">Сообщение, показываемое пользователю по запросу.</param>
		/// <param name="arg">Аргументы форматирования для сообщения.</param>
		public void InputThis(string message = null, params object[] arg)
		{

		}

		/// <summary>
		/// Запрашивает у пользователя значение переменной с заданными параметрами.
		/// </summary>
		/// <param name="options">Параметры поиска с участием пользователя.</param>
		/// <param name="message">Сообщение, показываемое пользователю по запросу.</param>
		/// <param name="arg">Аргументы форматирования для сообщения.</param>
		public void InputThis(ConsoleOptions options, string message = null, params object[] arg)
		{

		}

		/// <summary>
		/// Заменяет значение переменной заданным значением.
		/// </summary>
		/// <param name="value">Устанавливаемое значение.</param>
		/// <returns>Значение, полученное в результате установки.</returns>
		public VariableValue Set(VariableValue value)
		{
			return null;
		}

		/// <summary>
		/// Ассоциирует заданное значение как предполагаемое к переменной.
		/// </summary>
		/// <param name="value">Добавляемое значение.</param>
		/// <returns>Значение, полученное в результате присоединения.</returns>
		public VariableValue Include(VariableValue value)
		{
			return null;
		}

		/// <summary>
		/// Сбрасывает значение и определенность переменной.
		/// </summary>
		[KnowledgeExecutionProhibited]
		public void Reset()
		{

		}
		#endregion

		#region Internal members
		/// <summary>
		/// Проверяет корректность содержащихся в переменной данных.
		/// </summary>
		internal override void Check()
		{

		}

		/// <summary>
		/// Заменяет значения переменной без обработки транзакций и других действий.
		/// </summary>
		internal void SetExactly(VariableValue value)
		{

		}
		#endregion
	}
}
