using System;
using System.Collections.Generic;
using System.Linq;
using Ralsavel.Shared;
using Ralsavel.Shell.Console;
using Ralsavel.Shell.History;

namespace Ralsavel.Shell
{
	/// <summary>
	/// Определяет логическую переменную.
	/// </summary>
	public abstract class Variable : KnowledgeComprisingDomains, IResettable
	{
		#region Fields

		private readonly VariableValue value;

		/// <summary>
		/// Объект, открывающий доступ к защищенным выражениям переменной только оболочке.
		/// </summary>
		private readonly object methodCheckingObject = new object();

		/// <summary>
		/// Отметка о выполнении выражения поиска в транзакциях шага вывода: откат шага возвращает
		/// переменную к поиску, как и ее найденное значение.
		/// </summary>
		private Transactions.FakeTransaction findMark;

		private bool findStatementExecuted;

		#endregion

		#region Statements

		/// <summary>
		/// Выражение поиска значения переменной (Find).
		/// </summary>
		protected virtual void findStatement()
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

		/// <summary>
		/// Инициализирует переменную указанного типа.
		/// </summary>
		/// <param name="variableType">Имя типа переменной в коллекции типов окружения.</param>
		/// <param name="findUsingVariables">Переменные, которые должны быть известны до выполнения выражения Find.</param>
		protected Variable(string name, string description, ShellEnvironment environment, string variableType,
			IEnumerable<string> findUsingVariables = null, VariableFindMode findMode = VariableFindMode.Default,
			VariableSetMode setMode = VariableSetMode.Default, ShellMetadata metadata = null,
			IEnumerable<KnowledgeDomainLink> knowledgeDomains = null)
			: base(name, description, environment, metadata, knowledgeDomains)
		{
			if (ReferenceEquals(variableType, null))
				throw new ArgumentNullException("variableType");

			VariableType = environment.VariableTypes[variableType];
			FindUsingVariables = new VariableLinkCollection(findUsingVariables);
			FindMode = findMode;
			SetMode = setMode;
			MethodAccessProvider = new KnowledgeMethodAccessProvider(methodCheckingObject);
			// The value is linked to this variable: its versions are checked against the type and
			// every change of them is recorded in the current step.
			value = new VariableValue(this);
			Metadata.SetIfUndefined(GetShellMetadata("ChangesSetId"), 0L);
		}

		#endregion

		#region Private methods

		private void executeStatement(ShellEnvironmentAction statement)
		{
			// The generated statements begin with CheckMethodAccess, which passes only right
			// after the shell has opened the access.
			MethodAccessProvider.SetCheckingObject(methodCheckingObject);
			ExecuteTerminalStatement(statement);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Значение переменной. Присваивание выполняется согласно режиму <see cref="GetSetMode"/>.
		/// </summary>
		public VariableValue Value
		{
			get { return value; }
			set { Set(value); }
		}

		public VariableType VariableType { get; private set; }

		public bool FindStatementExecuted
		{
			get { return findStatementExecuted && (ReferenceEquals(findMark, null) || !findMark.IsCommited); }
			private set { findStatementExecuted = value; findMark = null; }
		}

		public VariableFindMode FindMode { get; set; }

		public VariableSetMode SetMode { get; set; }

		public VariableLinkCollection FindUsingVariables { get; private set; }

		#endregion

		#region Methods

		/// <summary>
		/// Режим поиска: собственный, или, если он не задан, режим набора продукций.
		/// </summary>
		public VariableFindMode GetFindMode()
		{
			if (FindMode != VariableFindMode.Default || ReferenceEquals(RuleSet, null))
				return FindMode;

			return RuleSet.FindMode;
		}

		/// <summary>
		/// Режим присваивания: собственный, или, если он не задан, режим набора продукций.
		/// </summary>
		public VariableSetMode GetSetMode()
		{
			if (SetMode != VariableSetMode.Default || ReferenceEquals(RuleSet, null))
				return SetMode;

			return RuleSet.SetMode;
		}

		public bool IsCorrectType(object obj)
		{
			return IsCorrectType(VariableType, obj);
		}

		public void CheckObjectType(object obj)
		{
			CheckObjectType(VariableType, obj);
		}

		/// <summary>
		/// Выполняет выражение поиска значения (один раз до сброса переменной).
		/// </summary>
		[KnowledgeExecutionProhibited]
		public void FindStatement()
		{
			CheckKnowledgeExecution();

			if (FindStatementExecuted)
				return;

			FindStatementExecuted = true;
			Step step = Environment.CurrentStep;
			if (!ReferenceEquals(step, null))
				step.Transactions.Add(findMark = new Transactions.FakeTransaction(step.Transactions));
			executeStatement(findStatement);
			Environment.History.AddVariableMessage(
				Value.IsKnown() ? HistoryVariableType.FindExecuted : HistoryVariableType.FindFailed, this);
		}

		[KnowledgeExecutionProhibited]
		public void InitializationStatement()
		{
			CheckKnowledgeExecution();
			FindStatementExecuted = false;
			executeStatement(initializationStatement);
			Environment.History.AddVariableMessage(HistoryVariableType.Initialization, this);
		}

		[KnowledgeExecutionProhibited]
		public void CompletionStatement()
		{
			CheckKnowledgeExecution();
			executeStatement(completionStatement);
			Environment.History.AddVariableMessage(HistoryVariableType.Completion, this);
		}

		/// <summary>
		/// Удаляет версии значения, не прошедшие пороги метаданных.
		/// </summary>
		public void Update()
		{
			value.Versions.Update();
		}

		/// <summary>
		/// Считывает значение переменной с устройства ввода оболочки.
		/// </summary>
		public void InputThis(string message = null, params object[] arg)
		{
			Value = Input(VariableType, message ?? Description, arg);
		}

		public void InputThis(ConsoleOptions options, string message = null, params object[] arg)
		{
			Value = Input(options, VariableType, message ?? Description, arg);
		}

		/// <summary>
		/// Присваивает переменной значение, заменяя все версии.
		/// </summary>
		public VariableValue Set(VariableValue newValue)
		{
			return set(newValue, false);
		}

		/// <summary>
		/// Добавляет к значению переменной версии указанного значения.
		/// </summary>
		public VariableValue Include(VariableValue newValue)
		{
			return set(newValue, true);
		}

		private VariableValue set(VariableValue newValue, bool include)
		{
			if (ReferenceEquals(newValue, null))
				throw new ArgumentNullException("value");

			// A value of another type is converted implicitly, or the conversion throws.
			if (!VariableType.Equals(newValue.VariableType))
				newValue = newValue.ImplicitConvert(VariableType);

			include = include || GetSetMode() == VariableSetMode.Include;

			Step step = Environment.CurrentStep;
			if (!ReferenceEquals(step, null))
				step.Transactions.AddVariableTransaction(this, newValue);

			var versions = newValue.Versions.ToList();
			if (!include)
				value.Versions.Clear();
			value.Versions.AddRange(versions);
			value.AggregateVersions();

			// The change is stamped with the set it happened in (read by the Novelty strategy);
			// Shell metadata is written even while knowledge executes.
			RuleSet ruleSet = Environment.RuleSet;
			if (!ReferenceEquals(ruleSet, null))
			{
				object setId = ruleSet.Metadata[GetShellMetadata("SetId")];
				IgnoreKnowledgeExecution(() => Metadata[GetShellMetadata("ChangesSetId")] = setId);
			}

			return value;
		}

		/// <summary>
		/// Восстанавливает значение в точности, без транзакции и без коррекции факторов уверенности.
		/// </summary>
		internal void SetExactly(VariableValue newValue)
		{
			var versions = newValue.Versions.ToList();
			value.Versions.BlockConfidenceFactorCorrectionInternal(delegate()
				{
					value.Versions.Clear();
					value.Versions.AddRange(versions);
				});
		}

		[KnowledgeExecutionProhibited]
		public void Reset()
		{
			CheckKnowledgeExecution();
			FindStatementExecuted = false;
			value.Versions.Clear();
			reset();
		}

		internal override void Check()
		{
			base.Check();
			FindUsingVariables.Check(Environment);
		}

		#endregion
	}
}
