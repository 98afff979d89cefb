using System;
using System.Collections.Generic;
using Ralsavel.Shared;
using Ralsavel.Shared.Rules;
using Ralsavel.Shell.History;
using Ralsavel.Shell.Strategics;

namespace Ralsavel.Shell
{
	/// <summary>
	/// Набор продукций: переменные, продукции, метапродукции, предметные области,
	/// пользовательские триггеры и цели логического вывода со стратегиями и метаданными вывода.
	/// </summary>
	public abstract class RuleSet : KnowledgeComprisingDomains, IResettable
	{
		#region Fields

		/// <summary>
		/// Объект, открывающий доступ к защищенным выражениям набора только оболочке.
		/// </summary>
		private readonly object methodCheckingObject = new object();

		/// <summary>
		/// Счетчики вывода в пространстве имен Shell метаданных набора.
		/// </summary>
		private static readonly string[] counters = { "SetCreated", "SetId", "RollbackCount", "RulesSelected", "RulesExecuted" };

		#endregion

		#region Statements

		/// <summary>
		/// Выполняется перед инициализацией переменных и продукций.
		/// </summary>
		protected virtual void initializingStatement()
		{
		}

		/// <summary>
		/// Выполняется после инициализации переменных и продукций.
		/// </summary>
		protected virtual void initializedStatement()
		{
		}

		protected virtual void completingStatement()
		{
		}

		protected virtual void completedStatement()
		{
		}

		protected virtual void errorStatement(Exception exception)
		{
		}

		protected virtual void reset()
		{
		}

		#endregion

		#region Construction

		protected RuleSet(string name, string description, ShellEnvironment environment, ShellMetadata metadata = null,
			IEnumerable<KnowledgeDomainLink> knowledgeDomains = null)
			: base(name, description, environment, metadata, knowledgeDomains)
		{
			MethodAccessProvider = new KnowledgeMethodAccessProvider(methodCheckingObject);

			Variables = new VariableCollection();
			Rules = new RuleCollection();
			MetaRules = new MetaRuleCollection();
			KnowledgeDomains = new KnowledgeDomainCollection(environment);
			CustomTriggers = new TriggerKnowledgeCollection();
			Goals = new GoalCollection(environment, (IEnumerable<string>)null);

			FindMode = VariableFindMode.FindAllowed;
			SetMode = VariableSetMode.Set;
			ExecutionMode = RuleExecutionMode.Default;
			ExecutionState = ExecutionState.None;

			ConflictStrategyContext = GetConflictStrategyContext(this, environment);
			ConfidenceStrategyContext = ConfidenceStrategyContext.CreateStandartContext();
			SelectionStrategyContext = SelectionStrategyContext.CreateStandartContext();

			// Inference metadata; values given in the metadata passed in take precedence.
			Metadata.SetIfUndefined("CircularityThreshold", MetadataRules.DefaultInt32);
			Metadata.SetIfUndefined("CircularityGroupThreshold", MetadataRules.DefaultInt32);
			Metadata.SetIfUndefined("MaxSetCount", KnowledgeRules.UnlimitedMaxSetCount);
			Metadata.SetIfUndefined("MaxRollbackCount", KnowledgeRules.UnlimitedMaxRollbackCount);
			Metadata.SetIfUndefined("ForbidRollbacking", false);
			Metadata.SetIfUndefined("CFThreshold", MetadataRules.DefaultConfidenceFactor);
			Metadata.SetIfUndefined("VersionsCount", MetadataRules.DefaultInt64);
			resetCounters();
		}

		/// <summary>
		/// Создает контекст стратегий разрешения конфликтов для нового набора продукций.
		/// </summary>
		public static GetConflictStrategyContextAction GetConflictStrategyContext = ConflictStrategyContext.CreateStandartContext;

		#endregion

		#region Properties

		public VariableCollection Variables { get; private set; }

		public RuleCollection Rules { get; private set; }

		public MetaRuleCollection MetaRules { get; private set; }

		public KnowledgeDomainCollection KnowledgeDomains { get; private set; }

		public TriggerKnowledgeCollection CustomTriggers { get; private set; }

		public GoalCollection Goals { get; private set; }

		/// <summary>
		/// Достигнуты ли цели последним логическим выводом.
		/// </summary>
		public bool IsSuccess { get; set; }

		/// <summary>
		/// Состояние исполнения; выражения набора и продукций могут его изменить, чтобы
		/// откатить, прервать или завершить вывод.
		/// </summary>
		public ExecutionState ExecutionState { get; set; }

		public VariableFindMode FindMode { get; set; }

		public VariableSetMode SetMode { get; set; }

		public RuleExecutionMode ExecutionMode { get; set; }

		public ConflictStrategyContext ConflictStrategyContext { get; private set; }

		public ConfidenceStrategyContext ConfidenceStrategyContext { get; private set; }

		public SelectionStrategyContext SelectionStrategyContext { get; private set; }

		public IConflictStrategy ConflictStrategy { get { return ConflictStrategyContext.SelectedStrategy; } }

		public ConfidenceStrategy ConfidenceStrategy { get { return ConfidenceStrategyContext.SelectedStrategy; } }

		public ISelectionStrategy SelectionStrategy { get { return SelectionStrategyContext.SelectedStrategy; } }

		/// <summary>
		/// Последнее исключение, переданное выражению ошибки.
		/// </summary>
		public Exception Exception { get; private set; }

		#endregion

		#region Private methods

		private void executeStatement(ShellEnvironmentAction statement)
		{
			MethodAccessProvider.SetCheckingObject(methodCheckingObject);
			ExecuteTerminalStatement(statement);
		}

		private void resetCounters()
		{
			foreach (var counter in counters)
				Metadata[GetShellMetadata(counter)] = 0L;
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Установлено ли состояние, прерывающее логический вывод без выражения завершения.
		/// </summary>
		public bool IsInterruptionStateSet()
		{
			return ExecutionState == ExecutionState.Interrupt || ExecutionState == ExecutionState.Aborted;
		}

		/// <summary>
		/// Инициализирует набор: проверяет знания и выполняет выражения инициализации
		/// переменных, продукций, метапродукций и самого набора.
		/// </summary>
		[KnowledgeExecutionProhibited]
		public void InitializeStatement()
		{
			CheckKnowledgeExecution();
			ExecutionState = ExecutionState.None;
			Exception = null;

			Variables.Check();
			Rules.Check();
			MetaRules.Check();
			Goals.Validate();

			Environment.History.AddRuleSetMessage(HistoryRuleSetType.Initializing, this);
			executeStatement(initializingStatement);
			Variables.InitializationStatement();
			Rules.InitializationStatement();
			MetaRules.InitializationStatement();
			executeStatement(initializedStatement);
			Environment.History.AddRuleSetMessage(HistoryRuleSetType.Initialized, this);
		}

		[KnowledgeExecutionProhibited]
		public void CompletionStatement()
		{
			CheckKnowledgeExecution();
			Environment.History.AddRuleSetMessage(HistoryRuleSetType.Completing, this);
			executeStatement(completingStatement);
			Rules.CompletionStatement();
			MetaRules.CompletionStatement();
			Variables.CompletionStatement();
			executeStatement(completedStatement);
			Environment.History.AddRuleSetMessage(HistoryRuleSetType.Completed, this);
		}

		/// <summary>
		/// Выполняет выражение ошибки набора для исключения, прервавшего вывод.
		/// </summary>
		[KnowledgeExecutionProhibited]
		public void ErrorStatement(Exception exception)
		{
			if (ReferenceEquals(exception, null))
				throw new ArgumentNullException("exception");

			CheckKnowledgeExecution();
			Exception = exception;
			Environment.History.AddRuleSetMessage(HistoryRuleSetType.Error, this);
			MethodAccessProvider.SetCheckingObject(methodCheckingObject);
			Environment.ExecuteInMode(() => errorStatement(exception), ShellExecutionMode.KnowledgeExecution,
				ShellExecutionMode.SetupGlobals, ShellExecutionMode.AllowExecutionStateChanging);
		}

		[KnowledgeExecutionProhibited]
		public void Reset()
		{
			CheckKnowledgeExecution();
			Variables.Reset();
			Rules.Reset();
			MetaRules.Reset();
			// Goals are cleared through their own transactions, so there must be a step to hold
			// them; before the first run none has been achieved.
			if (!ReferenceEquals(Environment.CurrentStep, null))
				Goals.SetAllAchieved(false);
			ExecutionState = ExecutionState.None;
			IsSuccess = false;
			Exception = null;
			resetCounters();
			reset();
		}

		/// <summary>
		/// Создает набор продукций указанного типа для окружения: тип должен иметь конструктор,
		/// принимающий <see cref="ShellEnvironment"/>.
		/// </summary>
		public static RuleSet Get(Type ruleSetType, ShellEnvironment environment)
		{
			if (ReferenceEquals(ruleSetType, null))
				throw new ArgumentNullException("ruleSetType");
			if (ReferenceEquals(environment, null))
				throw new ArgumentNullException("environment");

			return (RuleSet)Activator.CreateInstance(ruleSetType, environment);
		}

		#endregion
	}
}
