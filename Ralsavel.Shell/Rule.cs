using System;
using System.Collections.Generic;
using System.Linq;
using Ralsavel.Shared;
using Ralsavel.Shell.History;

namespace Ralsavel.Shell
{
	/// <summary>
	/// Продукция: условие If над используемыми переменными и заключения Then/Else,
	/// устанавливающие переменные, с предикатом, пред- и постусловием, выражениями
	/// инициализации и завершения и фактором уверенности.
	/// </summary>
	public abstract class Rule : KnowledgeComprisingTrigger, IResettable
	{
		#region Fields

		/// <summary>
		/// Объект, открывающий доступ к защищенным выражениям продукции только оболочке.
		/// </summary>
		private readonly object methodCheckingObject = new object();

		/// <summary>
		/// Отметка о выполнении продукции в транзакциях шага вывода: пока шаг не откачен, продукция
		/// в конфликтный набор повторно не включается, если поиск циклов (CircularityThreshold) не задан.
		/// </summary>
		private Transactions.FakeTransaction executionMark;

		private bool isExecuted
		{
			get { return !ReferenceEquals(executionMark, null) && !executionMark.IsCommited; }
		}

		#endregion

		#region Statements

		/// <summary>
		/// Предикат включения продукции в рассмотрение.
		/// </summary>
		protected virtual bool predicateStatement()
		{
			return true;
		}

		protected virtual void preconditionStatement()
		{
		}

		/// <summary>
		/// Условие продукции; по умолчанию тождественно истинно.
		/// </summary>
		protected virtual VariableValue ifStatement()
		{
			return true;
		}

		protected virtual void thenStatement()
		{
		}

		protected virtual void elseStatement()
		{
		}

		protected virtual void postconditionStatement()
		{
		}

		protected virtual void initializationStatement()
		{
		}

		protected virtual void completionStatement()
		{
		}

		protected virtual void reset()
		{
		}

		#endregion

		#region Construction

		/// <param name="usingVariables">Переменные, используемые в условии.</param>
		/// <param name="thenSetVariables">Переменные, устанавливаемые заключением Then.</param>
		/// <param name="elseSetVariables">Переменные, устанавливаемые заключением Else.</param>
		/// <param name="confidenceFactor">Фактор уверенности продукции (по умолчанию полная точность окружения).</param>
		protected Rule(string name, string description, ShellEnvironment environment,
			IEnumerable<string> usingVariables = null, IEnumerable<string> thenSetVariables = null,
			IEnumerable<string> elseSetVariables = null, ConfidenceFactor? confidenceFactor = null,
			RuleExecutionMode executionMode = RuleExecutionMode.Default, ShellMetadata metadata = null,
			ITrigger trigger = null)
			: base(name, description, environment, metadata, trigger)
		{
			UsingVariables = new VariableLinkCollection(usingVariables);
			ThenSetVariables = new VariableLinkCollection(thenSetVariables);
			ElseSetVariables = new VariableLinkCollection(elseSetVariables);
			AllSetVariables = new VariableLinkCollection(ThenSetVariables.Union(ElseSetVariables));
			ConfidenceFactor = confidenceFactor ?? environment.FullPrecisionFactor;
			ConditionConfidenceFactor = ConfidenceFactor.Unknown;
			CurrentConfidenceFactor = ConfidenceFactor.Unknown;
			ExecutionMode = executionMode;
			MethodAccessProvider = new KnowledgeMethodAccessProvider(methodCheckingObject);
			// Read by the Priority and MetaRules conflict strategies.
			Metadata.SetIfUndefined("Priority", Ralsavel.Shared.Rules.KnowledgeRules.DefaultPriority);
		}

		#endregion

		#region Properties

		public VariableLinkCollection UsingVariables { get; private set; }

		public VariableLinkCollection ThenSetVariables { get; private set; }

		public VariableLinkCollection ElseSetVariables { get; private set; }

		public VariableLinkCollection AllSetVariables { get; private set; }

		public VariableLinkCollection SetVariables { get { return AllSetVariables; } }

		public ConfidenceFactor ConfidenceFactor { get; private set; }

		/// <summary>
		/// Фактор уверенности последнего вычисленного условия.
		/// </summary>
		public ConfidenceFactor ConditionConfidenceFactor { get; private set; }

		/// <summary>
		/// Фактор уверенности заключения: пересечение факторов условия и продукции.
		/// </summary>
		public ConfidenceFactor CurrentConfidenceFactor { get; private set; }

		public RuleExecutionMode ExecutionMode { get; set; }

		public bool IsExecutionCanceled { get; private set; }

		#endregion

		#region Private methods

		private void executeStatement(ShellEnvironmentAction statement)
		{
			MethodAccessProvider.SetCheckingObject(methodCheckingObject);
			ExecuteTerminalStatement(statement);
		}

		private VariableValue executeCondition()
		{
			CheckKnowledgeExecution();
			MethodAccessProvider.SetCheckingObject(methodCheckingObject);
			return Environment.ExecuteInMode(() => ifStatement(), this, ShellExecutionMode.KnowledgeExecution,
				ShellExecutionMode.ConditionExecution, ShellExecutionMode.SetupGlobals);
		}

		#endregion

		#region Protected methods

		/// <summary>
		/// Отменяет выполнение продукции из ее выражений.
		/// </summary>
		protected void CancelExecution()
		{
			IsExecutionCanceled = true;
		}

		#endregion

		#region Public methods

		[KnowledgeExecutionProhibited]
		public bool PredicateStatement()
		{
			CheckKnowledgeExecution();
			if (isExecuted && (int)RuleSet.Metadata["CircularityThreshold"] == 0 || ConfidenceFactor <= ConfidenceFactor.Unknown)
				return false;

			MethodAccessProvider.SetCheckingObject(methodCheckingObject);
			return Environment.ExecuteInMode(() => predicateStatement(), this, ShellExecutionMode.KnowledgeExecution,
				ShellExecutionMode.ConditionExecution, ShellExecutionMode.SetupGlobals);
		}

		[KnowledgeExecutionProhibited]
		public void PreconditionStatement()
		{
			CheckKnowledgeExecution();
			executeStatement(preconditionStatement);
			Environment.History.AddRuleMessage(HistoryRuleType.Precondition, this);
		}

		[KnowledgeExecutionProhibited]
		public void InitializationStatement()
		{
			CheckKnowledgeExecution();
			executionMark = null;
			executeStatement(initializationStatement);
			Environment.History.AddRuleMessage(HistoryRuleType.Initialization, this);
		}

		[KnowledgeExecutionProhibited]
		public void CompletionStatement()
		{
			CheckKnowledgeExecution();
			executeStatement(completionStatement);
			Environment.History.AddRuleMessage(HistoryRuleType.Completion, this);
		}

		[KnowledgeExecutionProhibited]
		public void Reset()
		{
			CheckKnowledgeExecution();
			executionMark = null;
			IsExecutionCanceled = false;
			ConditionConfidenceFactor = ConfidenceFactor.Unknown;
			CurrentConfidenceFactor = ConfidenceFactor.Unknown;
			reset();
		}

		public RuleVariableAffectType GetVariableAffectType(string variableName)
		{
			var result = RuleVariableAffectType.None;
			if (UsingVariables.Contains(variableName))
				result |= RuleVariableAffectType.Using;
			if (ThenSetVariables.Contains(variableName))
				result |= RuleVariableAffectType.ThenSet;
			if (ElseSetVariables.Contains(variableName))
				result |= RuleVariableAffectType.ElseSet;
			return result;
		}

		internal override void Check()
		{
			base.Check();
			UsingVariables.Check(Environment);
			AllSetVariables.Check(Environment);
		}

		/// <summary>
		/// Выполняет продукцию: вычисляет условие и, если оно известно, выполняет заключение Then
		/// (условие истинно) или Else (ложно) с постусловием.
		/// </summary>
		/// <returns>Выполненное заключение, или null, если продукция не выполнена.</returns>
		[KnowledgeExecutionProhibited]
		public static RuleExecutionType? Execute(Rule rule, Predicate<Rule> predicate)
		{
			if (ReferenceEquals(rule, null))
				throw new ArgumentNullException("rule");
			if (ReferenceEquals(predicate, null))
				throw new ArgumentNullException("predicate");

			rule.IsExecutionCanceled = false;
			if (!predicate(rule))
				return null;

			ShellHistory history = rule.Environment.History;
			history.AddRuleMessage(HistoryRuleType.Select, rule);

			VariableValue condition = rule.executeCondition();
			if (ReferenceEquals(condition, null) || !condition.IsKnown())
			{
				// An unknown condition decides nothing: the rule stays available for later steps.
				rule.ConditionConfidenceFactor = ConfidenceFactor.Unknown;
				history.AddRuleMessage(HistoryRuleType.IfFail, rule);
				history.AddRuleMessage(HistoryRuleType.Fail, rule);
				return null;
			}

			bool isTrue = (bool)condition;
			rule.ConditionConfidenceFactor = condition.BestConfidenceFactor;
			rule.CurrentConfidenceFactor = rule.RuleSet.ConfidenceStrategy.RuleIntersection(
				rule.ConditionConfidenceFactor, rule.ConfidenceFactor);
			history.AddRuleMessage(isTrue ? HistoryRuleType.IfSuccess : HistoryRuleType.IfFail, rule);

			Step step = rule.Environment.CurrentStep;
			if (!ReferenceEquals(step, null))
				step.Transactions.Add(rule.executionMark = new Transactions.FakeTransaction(step.Transactions));
			RuleExecutionType executionType;
			if (isTrue)
			{
				rule.executeStatement(rule.thenStatement);
				executionType = RuleExecutionType.Then;
			}
			else
			{
				rule.executeStatement(rule.elseStatement);
				executionType = RuleExecutionType.Else;
			}

			if (rule.IsExecutionCanceled)
			{
				history.AddRuleMessage(HistoryRuleType.ExecutionCancel, rule);
				return null;
			}

			history.AddRuleMessage(executionType == RuleExecutionType.Then ? HistoryRuleType.Then : HistoryRuleType.Else, rule);
			rule.executeStatement(rule.postconditionStatement);
			history.AddRuleMessage(HistoryRuleType.Execute, rule);
			return executionType;
		}

		[KnowledgeExecutionProhibited]
		public static RuleExecutionType? Execute(Rule rule)
		{
			return Execute(rule, item => true);
		}

		#endregion
	}
}
