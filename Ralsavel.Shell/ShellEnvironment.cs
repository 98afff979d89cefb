using System;
using System.Linq;
using System.Threading;
using Ralsavel.ObjectModel;
using Ralsavel.Shell.GlobalContext;
using Ralsavel.Shell.History;
using Ralsavel.Shell.Strategics;

namespace Ralsavel.Shell
{
	/// <summary>
	/// Окружение выполнения: история, шаги вывода с их транзакциями, текущие предметные
	/// области и глобальные (для потока) контексты, в которых выполняется код знаний.
	/// </summary>
	public partial class ShellEnvironment
	{
		/// <summary>
		/// Наборы режимов выполнения, применяемые операциями окружения.
		/// </summary>
		public static class AllowOperationsExecuteMode
		{
			/// <summary>
			/// Транзакции, возникающие в этом режиме, не записываются.
			/// </summary>
			public static readonly ShellExecutionMode ForbidTransactions =
				new ShellExecutionMode(ShellExecutionMode.ForbidTransactions);
		}

		/// <summary>
		/// История логического вывода.
		/// </summary>
		public ShellHistory History { get; private set; }

		/// <summary>
		/// Шаги логического вывода; последний из них — текущий шаг.
		/// </summary>
		public StepStack Steps { get; private set; }

		/// <summary>
		/// Выполняется ли сейчас код знания.
		/// </summary>
		public KnowledgeExecuteState KnowledgeExecuteState
		{
			get
			{
				// Modes are pushed only under syncRoot (ExecuteInMode), so only the thread holding
				// it can be the one executing knowledge.
				return Monitor.IsEntered(syncRoot) && ExecutionMode.Contains(ShellExecutionMode.KnowledgeExecution)
					? KnowledgeExecuteState.Executing
					: KnowledgeExecuteState.NonExecutable;
			}
		}

		/// <summary>
		/// Возвращает предметную область текущего набора продукций по имени, или null.
		/// </summary>
		public KnowledgeDomain GetKnowledgeDomain(string name)
		{
			if (ReferenceEquals(name, null))
				throw new ArgumentNullException("name");

			if (ruleSet == null || !ruleSet.KnowledgeDomains.Contains(name))
				return null;

			return ruleSet.KnowledgeDomains[name];
		}

		/// <summary>
		/// Делает контексты этого окружения (типы переменных, полная точность, стратегия
		/// уверенности выбранного набора) текущими для потока, если текущими являются другие.
		/// </summary>
		private bool setupGlobals()
		{
			bool changed = false;

			if (!ReferenceEquals(VariableTypeGlobalCollection.Instance.Current, VariableTypes))
			{
				VariableTypeGlobalCollection.Instance.Set(VariableTypes);
				changed = true;
			}

			if (!ReferenceEquals(ConfidenceFactorGlobalContext.Instance.Current, fullPrecisionFactorValue))
			{
				ConfidenceFactorGlobalContext.Instance.Set(fullPrecisionFactorValue);
				changed = true;
			}

			if (ruleSet != null && !ReferenceEquals(ConfidenceStrategyGlobalContext.Instance.Current, ruleSet.ConfidenceStrategyContext))
			{
				ConfidenceStrategyGlobalContext.Instance.Set(ruleSet.ConfidenceStrategyContext);
				changed = true;
			}

			return changed;
		}

		private bool setGlobals(ConfidenceStrategyState state)
		{
			bool changed = setupGlobals();

			if (ruleSet != null)
				ruleSet.ConfidenceStrategy.State = state;

			return changed;
		}

		private bool resetGlobals()
		{
			// Only the contexts this environment made current are taken back.
			bool changed = false;

			if (ruleSet != null && ReferenceEquals(ConfidenceStrategyGlobalContext.Instance.Current, ruleSet.ConfidenceStrategyContext))
			{
				ConfidenceStrategyGlobalContext.Instance.Reset();
				changed = true;
			}

			if (ReferenceEquals(ConfidenceFactorGlobalContext.Instance.Current, fullPrecisionFactorValue))
			{
				ConfidenceFactorGlobalContext.Instance.Reset();
				changed = true;
			}

			if (ReferenceEquals(VariableTypeGlobalCollection.Instance.Current, VariableTypes))
			{
				VariableTypeGlobalCollection.Instance.Reset();
				changed = true;
			}

			return changed;
		}

		private static void clearGlobals(int contextId)
		{
			VariableTypeGlobalCollection.Instance.ClearContext(contextId);
			ConfidenceFactorGlobalContext.Instance.ClearContext(contextId);
			ConfidenceStrategyGlobalContext.Instance.ClearContext(contextId);
		}

		private static void initializeGlobals(int contextId)
		{
			// Fresh empty contexts for the thread; the environment fills them on that thread at
			// its first check.
			VariableTypeGlobalCollection.Instance.InitializeContext(contextId);
			ConfidenceFactorGlobalContext.Instance.InitializeContext(contextId);
			ConfidenceStrategyGlobalContext.Instance.InitializeContext(contextId);
		}
	}
}
