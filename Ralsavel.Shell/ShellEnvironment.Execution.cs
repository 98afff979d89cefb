/*
 * Execution core of ShellEnvironment. It owns the lock, the stack of execution mode levels and the
 * stack of current rules, and it routes console calls and rule set selection through disposal and
 * knowledge execution checks. ExecuteInMode first runs CheckKnowledgeExecution, which also makes
 * this environment's contexts current for the thread. It then takes syncRoot through ExecuteInSync
 * and lets preExecuteInMode push the mode level and rule, run the action, and unwind both.
 * ExecutionMode is recomputed from the mode stack after each push and pop, and
 * KnowledgeExecuteState reads it. Dispose may also dispose the console and resource system, but
 * only ones the environment created itself.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.Contracts;
using System.Linq;
using Ralsavel.ObjectModel;
using Ralsavel.Resources;
using Ralsavel.Shell.Console;
using Ralsavel.Shell.History;
using Ralsavel.Shell.Strategics;

namespace Ralsavel.Shell
{
	public partial class ShellEnvironment: IConsoleMethods, IDisposable, IResettable
	{
		/// <summary>
		/// Lock object for ExecuteInSync and for the final step of CheckKnowledgeExecution. C# lock
		/// is reentrant, so nested calls on the same thread do not deadlock.
		/// </summary>
		private readonly object syncRoot;

		/// <summary>
		/// The same holder object lasts for the environment's whole lifetime, because setupGlobals
		/// and resetGlobals compare the thread's current context with it by reference.
		/// </summary>
		private readonly GlobalContext.ConfidenceFactorGlobalValue fullPrecisionFactorValue;

		private readonly EnvironmentDisposeFlags disposeFlags;

		private readonly bool defaultConsole;

		private readonly bool defaultResourceSystem;

		private GlobalContext.ConfidenceFactorGlobalValue FullPrecisionFactorValue
		{
			get
			{
				return (fullPrecisionFactorValue);
			}
		}

		/// <summary>
		/// Knowledge checks pass only during global setup or once at least one step exists.
		/// </summary>
		private void checkGlobalsState()
		{
			Contract.Requires<InvalidOperationException>(SetupGlobalsMode || CurrentStep != null, "SetupGlobalsMode || CurrentStep != null");
		}

		private bool useSingleThreading;

		private RuleSet ruleSet;

		/// <summary>
		/// Shared empty list used as the initial ExecutionMode and as the tail appended when
		/// flattening the mode stack.
		/// </summary>
		private static ReadOnlyCollection<string> emptyCollection = Array.AsReadOnly(new string[]
		{
		});

		/// <summary>
		/// One entry per active ExecuteInMode level, with the innermost level on top.
		/// </summary>
		private Stack<ReadOnlyCollection<string>> executionModes;

		/// <summary>
		/// Rules passed to ExecuteInMode, with the innermost on top; CurrentRule reads the top.
		/// </summary>
		private Stack<Rule> currentRuleStack;

		private ReadOnlyCollection<string> getExecutionModes()
		{
			// A Stack enumerates from the top, so inner modes come first: after pushing ["A"] and
			// then ["B","C"] the result is ["B","C","A"]. The appended empty collection adds no
			// items, so an empty stack gives an empty list.
			return (executionModes.Concat(Enumerable.Repeat(emptyCollection, 1)).SelectMany(executionMode => executionMode).ToList().AsReadOnly());
		}

		[KnowledgeExecutionProhibited]
		private void preExecuteInMode(object action, Rule currentRule, ShellExecutionMode executionMode)
		{
			Contract.Requires<ArgumentNullException>(action != null, "action != null");
			Contract.Requires<ArgumentNullException>(executionMode != null, "executionMode != null");

			// ExecutionMode is refreshed right after the push so that the action already sees this
			// level's modes.
			executionModes.Push(executionMode.Modes);
			ExecutionMode = getExecutionModes();

			if (currentRule != null)
				currentRuleStack.Push(currentRule);

			try
			{
				// Two delegate forms reach here: ShellEnvironmentAction from the void overloads
				// and a Func<object> wrapper from the generic ones.
				if (action is ShellEnvironmentAction)
				{
					var operation = (ShellEnvironmentAction)action;

					operation();
				}
				else
				{
					Contract.Assume(action is Func<object>, "action is Func<object>");

					var operation = (Func<object>)action;

					operation();
				}

				// On success the mode is popped inside postExecuteInMode, and the rule is popped
				// afterwards; an exception from postExecuteInMode is unwound by the catch below.
				postExecuteInMode(executionMode);
			}
			catch
			{
				// Pops the rule and then the mode level. The mode level is still on the stack
				// because postExecuteInMode throws only before its own pop, so both stacks end as
				// they were before the call.
				if (currentRule != null)
					currentRuleStack.Pop();

				executionModes.Pop();
				ExecutionMode = getExecutionModes();

				throw;
			}

			if (currentRule != null)
				currentRuleStack.Pop();
		}

		/// <summary>
		/// For the outermost level the flattened list equals its own modes, so the Skip leaves
		/// nothing. With an outer ["A"] and this level ["B","C"], the Skip leaves "A" and the check
		/// throws.
		/// </summary>
		private void postExecuteInMode(ShellExecutionMode executionMode)
		{
			Contract.Requires<ArgumentNullException>(executionMode != null, "executionMode != null");

			// Fails when the flattened modes outnumber this level's own modes, that is, when outer
			// levels are still active. An exception thrown here, before the pop, is unwound by
			// preExecuteInMode's catch.
			if (getExecutionModes().Skip(executionMode.Modes.Count).Any())
				throw new RalsavelShellException(RalsavelShellException.ExecutionStateChangingFailed);

			// Runs while this level's modes are still pushed, so the check sees them.
			if (executionMode.AotoCheckKnowledgeExecution)
				CheckKnowledgeExecution();

			executionModes.Pop();
			ExecutionMode = getExecutionModes();
		}

		protected EnvironmentDisposeFlags DisposeFlags
		{
			get
			{
				return (disposeFlags);
			}
		}

		protected bool ForceConsoleDisposal
		{
			get
			{
				// A console passed in by the caller makes defaultConsole false, so this
				// environment never disposes it, even with ForceConsoleDisposal set.
				return (defaultConsole && (disposeFlags & EnvironmentDisposeFlags.ForceConsoleDisposal) != 0);
			}
		}

		protected bool ForceResourcesDisposal
		{
			get
			{
				return (defaultResourceSystem && (disposeFlags & EnvironmentDisposeFlags.ForceResourcesDisposal) != 0);
			}
		}

		protected void CheckDisposed()
		{
			Contract.Requires<ObjectDisposedException>(!IsDisposed, "!IsDisposed");
		}

		[KnowledgeExecutionProhibited]
		protected virtual void Dispose(bool disposing)
		{
			// A second Dispose call fails here, because IsDisposed is set at the end of the first.
			CheckDisposed();

			if (disposing)
			{
				if (ForceConsoleDisposal)
					Console.Dispose();
				if (ForceResourcesDisposal)
					ResourceSystem.Dispose();
			}

			IsDisposed = true;
		}

		public ConfidenceFactor FullPrecisionFactor
		{
			get
			{
				return (fullPrecisionFactorValue.Value);
			}
		}

		public ResourceSystem ResourceSystem
		{
			get;
			private set;
		}

		public ResourceCollection Resources
		{
			get
			{
				return (ResourceSystem.Root);
			}
		}

		public Rule CurrentRule
		{
			get
			{
				// Reading the current rule also switches the thread's contexts to this environment
				// and applies the knowledge execution checks.
				CheckKnowledgeExecution();

				return (currentRuleStack.Count == 0 ? null : currentRuleStack.Peek());
			}
		}

		[KnowledgeExecutionProhibited]
		public bool UseSingleThreading
		{
			get
			{
				CheckKnowledgeExecution();

				return (useSingleThreading);
			}

			set
			{
				CheckKnowledgeExecution();

				useSingleThreading = value;
			}
		}

		public ShellRestartParameters RestartParameters
		{
			get;
			private set;
		}

		public bool SetupGlobalsMode
		{
			get;
			private set;
		}

		public VariableTypeCollection VariableTypes
		{
			get;
			private set;
		}

		public IConsole Console
		{
			get;
			private set;
		}

		[KnowledgeExecutionProhibited]
		public RuleSet RuleSet
		{
			get
			{
				CheckDisposed();

				return (ruleSet);
			}

			set
			{
				CheckKnowledgeExecution();
				CheckDisposed();

				// Replacing the rule set is refused while knowledge code runs. Assigning the same
				// instance returns before the Assume and raises no RuleSetChanged.
				Contract.Requires<KnowledgeExecutionProhibitedException>(KnowledgeExecuteState == KnowledgeExecuteState.NonExecutable, "KnowledgeExecuteState == KnowledgeExecuteState.NonExecutable");

				if (value == ruleSet)
					return;

				Contract.Assume(ExecutionMode.Count == 0, "ExecutionMode.Count == 0");

				ruleSet = value;

				OnRuleSetChanged();
			}
		}

		public bool IsDisposed
		{
			get;
			protected set;
		}

		public Step CurrentStep
		{
			get
			{
				// The current step is the last item of Steps, or null while Steps is not yet
				// assigned, as during construction.
				return (Steps == null ? null : Steps.LastItem);
			}
		}

		public ReadOnlyCollection<string> ExecutionMode
		{
			get;
			private set;
		}

		public KnowledgeDomainLinkCollection CurrentKnowledgeDomains
		{
			get;
			private set;
		}

		public bool DefaultConsole
		{
			get
			{
				return (defaultConsole);
			}
		}

		public bool DefaultResourceSystem
		{
			get
			{
				return (defaultResourceSystem);
			}
		}

		public event EventHandler RuleSetChanged;

		protected virtual void OnRuleSetChanged()
		{
			if (RuleSetChanged != null)
				RuleSetChanged(this, EventArgs.Empty);
		}

		public ShellEnvironment(IConsole console, VariableTypeCollection variableTypes, ResourceSystem resourceSystem, ConfidenceFactor fullPrecisionFactor, EnvironmentDisposeFlags disposeFlags = EnvironmentDisposeFlags.None)
		{
			syncRoot = new object();

			// SetupGlobalsMode is true from the start, so checkGlobalsState passes before any step
			// exists.
			SetupGlobalsMode = true;
			fullPrecisionFactorValue = new GlobalContext.ConfidenceFactorGlobalValue(fullPrecisionFactor);

			Contract.Requires<ArgumentNullException>(fullPrecisionFactor != null);

			// Null arguments get defaults: a fake console, the default type collection and a new
			// ResourceSystem. The default flags below record this from the original arguments and
			// decide what Dispose disposes.
			Console = console ?? ShellConsole.CreateFakeConsole();
			VariableTypes = variableTypes ?? VariableTypeCollection.CreateDefaultTypeCollection();

			defaultConsole = console == null;
			defaultResourceSystem = resourceSystem == null;
            this.disposeFlags = disposeFlags;
            
			ResourceSystem = resourceSystem ?? new ResourceSystem();
			RestartParameters = new ShellRestartParameters(this);
			executionModes = new Stack<ReadOnlyCollection<string>>();
			ExecutionMode = emptyCollection;
			currentRuleStack = new Stack<Rule>();
			// Steps, History and CurrentKnowledgeDomains are created last and receive this, after
			// the stacks and other state above are set.
			Steps = new StepStack(this);
			History = new ShellHistory(this);
			CurrentKnowledgeDomains = new KnowledgeDomainLinkCollection(this, null, false);
		}

		public ShellEnvironment(IConsole console = null, VariableTypeCollection variableTypes = null, ResourceSystem resourceSystem = null)
			: this(console, variableTypes, resourceSystem, ConfidenceFactor.DefaultFullPrecisionFactor)
		{
		}

		[KnowledgeExecutionProhibited]
		public void CheckKnowledgeExecution()
		{
			CheckDisposed();

			// Runs on every check, so the calling thread gets this environment's variable types
			// and full precision factor made current. Once a rule set is selected, that rule set's
			// confidence strategy context is made current too.
			setupGlobals();
			GlobalContext.ConfidenceFactorGlobalContext.Instance.Check();

			Contract.Requires<KnowledgeExecutionProhibitedException>(KnowledgeExecuteState == KnowledgeExecuteState.NonExecutable, "KnowledgeExecuteState == KnowledgeExecuteState.NonExecutable");

			lock (syncRoot)
			{
				checkGlobalsState();
			}
		}

		[KnowledgeExecutionProhibited]
		public void ExecuteInMode(ShellEnvironmentAction action, Rule currentRule, ShellExecutionMode executionMode)
		{
			// The check runs before the lock is taken. A call from knowledge code already
			// executing on this thread therefore fails without entering a new level.
			CheckKnowledgeExecution();

			ExecuteInSync(() => preExecuteInMode(action, currentRule, executionMode));
		}

		[KnowledgeExecutionProhibited]
		public void ExecuteInMode(ShellEnvironmentAction action, Rule currentRule, params string[] executionMode)
		{
			// Wraps the mode names in a ShellExecutionMode. Each void overload ends in the
			// ShellExecutionMode overload, with or without a rule.
			ExecuteInMode(action, currentRule, new ShellExecutionMode(executionMode));
		}

		[KnowledgeExecutionProhibited]
		public void ExecuteInMode(ShellEnvironmentAction action, ShellExecutionMode executionMode)
		{
			ExecuteInMode(action, null, executionMode);
		}

		[KnowledgeExecutionProhibited]
		public void ExecuteInMode(ShellEnvironmentAction action, params string[] executionMode)
		{
			ExecuteInMode(action, null, new ShellExecutionMode(executionMode));
		}

		[KnowledgeExecutionProhibited]
		public TResult ExecuteInMode<TResult>(Func<TResult> action, Rule currentRule, ShellExecutionMode executionMode)
		{
			CheckKnowledgeExecution();

			// The wrapper lambda stores the action's value in result. If the action throws, the
			// exception propagates and no result is returned.
			var result = default(TResult);

			ExecuteInSync(() => preExecuteInMode(new Func<object>(() => result = action()), currentRule, executionMode));

			return (result);
		}

		[KnowledgeExecutionProhibited]
		public TResult ExecuteInMode<TResult>(Func<TResult> action, Rule currentRule, params string[] executionMode)
		{
			return (ExecuteInMode(action, currentRule, new ShellExecutionMode(executionMode)));
		}

		[KnowledgeExecutionProhibited]
		public TResult ExecuteInMode<TResult>(Func<TResult> action, ShellExecutionMode executionMode)
		{
			return (ExecuteInMode(action, null, executionMode));
		}

		[KnowledgeExecutionProhibited]
		public TResult ExecuteInMode<TResult>(Func<TResult> action, params string[] executionMode)
		{
			return (ExecuteInMode(action, null, new ShellExecutionMode(executionMode)));
		}

		[KnowledgeExecutionProhibited]
		public void ExecuteInSync(Action syncAction)
		{
			Contract.Requires<ArgumentNullException>(syncAction != null, "syncAction != null");

			CheckDisposed();

			lock (syncRoot)
			{
				// The lock is held for the whole action, so other threads calling ExecuteInSync or
				// CheckKnowledgeExecution wait until it ends.
				syncAction();
			}
		}

		[KnowledgeExecutionProhibited]
		public bool SetGlobals(ConfidenceStrategyState state)
		{
			// Returns true when at least one thread context had to be switched. The strategy state
			// is set whenever a rule set is selected, whether or not a context changed.
			return (setGlobals(state));
		}

		[KnowledgeExecutionProhibited]
		public bool ResetGlobals()
		{
			// Takes back only the contexts that currently are this environment's objects, and
			// reports whether any were taken back.
			return (resetGlobals());
		}

		[KnowledgeExecutionProhibited]
		public void ClearGlobals(int contextId)
		{
			clearGlobals(contextId);
		}

		[KnowledgeExecutionProhibited]
		public void ClearGlobals()
		{
			// Uses GlobalThreadSafeContextId.Current as the context id.
			clearGlobals(GlobalThreadSafeContextId.Current);
		}

		[KnowledgeExecutionProhibited]
		public void InitializeGlobals(int contextId)
		{
			initializeGlobals(contextId);
		}

		[KnowledgeExecutionProhibited]
		public void InitializeGlobals()
		{
			initializeGlobals(GlobalThreadSafeContextId.Current);
		}

		[KnowledgeExecutionProhibited]
		public void ClearTransactions()
		{
			CheckKnowledgeExecution();

			CurrentKnowledgeDomains.ClearTransactions();
		}

		[KnowledgeExecutionProhibited]
		public void SelectRuleSet(Type ruleSetType)
		{
			Contract.Requires<ArgumentNullException>(ruleSetType != null, "ruleSetType != null");

			// The instance comes from RuleSet.Get for this environment. The assignment then goes
			// through the RuleSet setter and its checks.
			RuleSet = RuleSet.Get(ruleSetType, this);
		}

		[KnowledgeExecutionProhibited]
		public void SelectRuleSet<T>()
			where T: RuleSet
		{
			SelectRuleSet(typeof(T));
		}

		public ConfidenceFactor GetCurrentConfidenceFactor(ConfidenceFactor confidenceFactor)
		{
			Contract.Requires<ArgumentNullException>(confidenceFactor != null, "confidenceFactor != null");

			// Delegates to ConfidenceFactor.GetValidConfidenceFactor with this environment's full
			// precision factor.
			return (ConfidenceFactor.GetValidConfidenceFactor(confidenceFactor, FullPrecisionFactor));
		}

		public void Print(string message = null, params object[] arg)
		{
			CheckDisposed();

			Console.Print(message, arg);
		}

		public void PrintLine(string message = null, params object[] arg)
		{
			CheckDisposed();

			Console.PrintLine(message, arg);
		}

		public void Error(string message = null, params object[] arg)
		{
			CheckDisposed();

			Console.Error(message, arg);
		}

		public void PrintValue(string message, VariableValue value, params object[] arg)
		{
			CheckDisposed();
			
			Console.PrintValue(message, value, arg);
		}

		public void PrintValueLine(string message, VariableValue value, params object[] arg)
		{
			CheckDisposed();

			Console.PrintValueLine(message, value, arg);
		}

		public void ErrorValue(string message, VariableValue value, params object[] arg)
		{
			CheckDisposed();

			Console.ErrorValue(message, value, arg);
		}

		public void Print(object arg)
		{
			CheckDisposed();

			// The object overloads pass the argument as the single item of a "{0}" template. The
			// argument therefore reaches the console as an argument rather than as the template,
			// and braces in its text are not read as format items.
			Print("{0}", arg);
		}

		public void PrintLine(object arg)
		{
			CheckDisposed();

			PrintLine("{0}", arg);
		}

		public void Error(object arg)
		{
			CheckDisposed();

			Error("{0}", arg);
		}

		public void PrintValue(VariableValue value)
		{
			CheckDisposed();

			PrintValue("{0}", value);
		}

		public void PrintValueLine(VariableValue value)
		{
			CheckDisposed();

			PrintValueLine("{0}", value);
		}

		public void ErrorValue(VariableValue value)
		{
			CheckDisposed();

			ErrorValue("{0}", value);
		}

		public VariableValue Input(VariableType variableType, string message = null, params object[] arg)
		{
			// Goes straight to the console without its own disposed check.
			return (Console.Input(variableType, message, arg));
		}

		public VariableValue Input(string variableType, string message = null, params object[] arg)
		{
			Contract.Requires<ArgumentNullException>(!string.IsNullOrEmpty(variableType), "!string.IsNullOrEmpty(variableType)");

			CheckDisposed();

			// The name is resolved through this environment's VariableTypes indexer.
			return (Input(VariableTypes[variableType], message, arg));
		}

		public void Print(ConsoleOptions options, string message = null, params object[] arg)
		{
			CheckDisposed();

			Console.Print(options, message, arg);
		}

		public void PrintLine(ConsoleOptions options, string message = null, params object[] arg)
		{
			CheckDisposed();

			Console.PrintLine(options, message, arg);
		}

		public void Error(ConsoleOptions options, string message = null, params object[] arg)
		{
			CheckDisposed();

			Console.Error(options, message, arg);
		}

		public void PrintValue(ConsoleOptions options, string message, VariableValue value, params object[] arg)
		{
			CheckDisposed();

			Console.PrintValue(options, message, value, arg);
		}

		public void PrintValueLine(ConsoleOptions options, string message, VariableValue value, params object[] arg)
		{
			CheckDisposed();

			Console.PrintValueLine(options, message, value, arg);
		}

		public void ErrorValue(ConsoleOptions options, string message, VariableValue value, params object[] arg)
		{
			CheckDisposed();

			Console.ErrorValue(options, message, value, arg);
		}

		public void Print(ConsoleOptions options, object arg)
		{
			CheckDisposed();

			Print(options, "{0}", arg);
		}

		public void PrintLine(ConsoleOptions options, object arg)
		{
			CheckDisposed();

			PrintLine(options, "{0}", arg);
		}

		public void Error(ConsoleOptions options, object arg)
		{
			CheckDisposed();

			Error(options, "{0}", arg);
		}

		public void PrintValue(ConsoleOptions options, VariableValue value)
		{
			CheckDisposed();

			PrintValue(options, "{0}", value);
		}

		public void PrintValueLine(ConsoleOptions options, VariableValue value)
		{
			CheckDisposed();

			PrintValueLine(options, "{0}", value);
		}

		public void ErrorValue(ConsoleOptions options, VariableValue value)
		{
			CheckDisposed();

			ErrorValue(options, "{0}", value);
		}

		public VariableValue Input(ConsoleOptions options, VariableType variableType, string message = null, params object[] arg)
		{
			return (Console.Input(options, variableType, message, arg));
		}

		public VariableValue Input(ConsoleOptions options, string variableType, string message = null, params object[] arg)
		{
			Contract.Requires<ArgumentNullException>(!string.IsNullOrEmpty(variableType), "!string.IsNullOrEmpty(variableType)");

			CheckDisposed();

			return (Input(options, VariableTypes[variableType], message, arg));
		}

		[KnowledgeExecutionProhibited]
		public void Dispose()
		{
			CheckDisposed();
			
			// Dispose(true) may also dispose the default console and resource system;
			// SuppressFinalize follows the standard dispose pattern.
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		[KnowledgeExecutionProhibited]
		public void Reset()
		{
			// Restarts are counted by the inference unit; Reset only returns the rule set to its
			// initial state.
			CheckKnowledgeExecution();

			// Nothing is reset when no rule set is selected.
			if (ruleSet != null)
				ruleSet.Reset();
		}
	}
}
