using System;
using Ralsavel.Shell.History;

namespace Ralsavel.Shell
{
	/// <summary>
	/// Метапродукция: изменяет приоритет продукции при разрешении конфликтов
	/// (стратегия MetaRules). Условие If и заключения Then/Else видят продукцию
	/// <see cref="CurrentRule"/> и ее текущий приоритет <see cref="Priority"/>.
	/// </summary>
	public abstract class MetaRule : KnowledgeComprisingTrigger, IResettable
	{
		private readonly object methodCheckingObject = new object();

		protected MetaRule(string name, string description, ShellEnvironment environment, ShellMetadata metadata = null,
			ITrigger trigger = null)
			: base(name, description, environment, metadata, trigger)
		{
			MethodAccessProvider = new KnowledgeMethodAccessProvider(methodCheckingObject);
			// Meta rules run in descending order of this value.
			Metadata.SetIfUndefined("Priority", Ralsavel.Shared.Rules.KnowledgeRules.DefaultPriority);
		}

		#region Statements

		/// <summary>
		/// Условие метапродукции; по умолчанию тождественно истинно.
		/// </summary>
		protected virtual bool ifStatement()
		{
			return true;
		}

		protected virtual void thenStatement()
		{
		}

		protected virtual void elseStatement()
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

		/// <summary>
		/// Продукция, приоритет которой изменяется.
		/// </summary>
		protected Rule CurrentRule { get; private set; }

		/// <summary>
		/// Текущий приоритет продукции; заключения могут его изменить.
		/// </summary>
		protected long Priority { get; set; }

		private void executeStatement(ShellEnvironmentAction statement)
		{
			MethodAccessProvider.SetCheckingObject(methodCheckingObject);
			ExecuteTerminalStatement(statement);
		}

		[KnowledgeExecutionProhibited]
		public void InitializationStatement()
		{
			CheckKnowledgeExecution();
			executeStatement(initializationStatement);
			Environment.History.AddMetaRuleMessage(HistoryMetaRuleType.Initialization, this);
		}

		[KnowledgeExecutionProhibited]
		public void CompletionStatement()
		{
			CheckKnowledgeExecution();
			executeStatement(completionStatement);
			Environment.History.AddMetaRuleMessage(HistoryMetaRuleType.Completion, this);
		}

		[KnowledgeExecutionProhibited]
		public void Reset()
		{
			CheckKnowledgeExecution();
			reset();
		}

		/// <summary>
		/// Выполняет метапродукцию над продукцией и возвращает через <paramref name="priority"/>
		/// ее новый приоритет.
		/// </summary>
		/// <returns>Истинно ли было условие метапродукции.</returns>
		[KnowledgeExecutionProhibited]
		public static bool Execute(MetaRule metaRule, Rule rule, ref long priority)
		{
			if (ReferenceEquals(metaRule, null))
				throw new ArgumentNullException("metaRule");
			if (ReferenceEquals(rule, null))
				throw new ArgumentNullException("rule");

			metaRule.CheckKnowledgeExecution();
			ShellHistory history = metaRule.Environment.History;
			history.AddMetaRuleMessage(HistoryMetaRuleType.Select, metaRule);

			metaRule.CurrentRule = rule;
			metaRule.Priority = priority;
			try
			{
				metaRule.MethodAccessProvider.SetCheckingObject(metaRule.methodCheckingObject);
				bool condition = metaRule.Environment.ExecuteInMode(() => metaRule.ifStatement(), rule,
					ShellExecutionMode.KnowledgeExecution, ShellExecutionMode.ConditionExecution, ShellExecutionMode.SetupGlobals);
				history.AddMetaRuleMessage(condition ? HistoryMetaRuleType.IfSuccess : HistoryMetaRuleType.IfFail, metaRule);

				metaRule.executeStatement(condition ? (ShellEnvironmentAction)metaRule.thenStatement : metaRule.elseStatement);
				history.AddMetaRuleMessage(condition ? HistoryMetaRuleType.Then : HistoryMetaRuleType.Else, metaRule);

				priority = metaRule.Priority;
				history.AddMetaRuleMessage(HistoryMetaRuleType.Execute, metaRule);
				return condition;
			}
			finally
			{
				metaRule.CurrentRule = null;
			}
		}
	}
}
