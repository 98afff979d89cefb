/*
 * Represents an inference step of a ShellEnvironment, with its type, description, id and creation
 * time taken from the local clock. GetMessage gives the localized step type name, then ": ", then
 * the description. Rollback is allowed only outside SetupGlobalsMode and only for the
 * environment's current step. It runs the rollback action that the step type supplies, passing the
 * step itself.
 */
using System;
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;
using Ralsavel.Shell.Messages;

namespace Ralsavel.Shell
{
	public sealed class Step: IMessageProvider
	{
		public ShellEnvironment Environment
		{
			get;
			private set;
		}

		public StepType StepType
		{
			get;
			private set;
		}

		public string Description
		{
			get;
			private set;
		}

		public long StepId
		{
			get;
			private set;
		}

		public Step(ShellEnvironment environment, StepType stepType, string description = null, long stepId = 0L)
		{
			Contract.Requires<ArgumentNullException>(environment != null, "environment != null");

			Environment = environment;
			StepType = stepType;
			Description = description;
			StepId = stepId;
			DateTime = DateTime.Now;
		}

		public DateTime DateTime
		{
			get;
			private set;
		}

		public string GetMessage()
		{
			return (GetShellStepType(StepType) + ": " + Description);
		}

		[KnowledgeExecutionProhibited]
		public void Rollback()
		{
			Environment.CheckKnowledgeExecution();

			if (Environment.SetupGlobalsMode)
				throw new RalsavelShellException(RalsavelShellException.CannotRollbackDuringInit);

			// Step declares no == operator, so this compares references. A step that is not the
			// current object is rejected.
			if (Environment.CurrentStep == null || Environment.CurrentStep != this)
				throw new RalsavelShellException(RalsavelShellException.CurrentStepNotExist);

			StepType.GetRollbackAction()(this);
		}

		public static string GetShellStepType(StepType stepType)
		{
			return (EnumUtility.GetItemName("shell", typeof(StepType).Name, stepType.ToString()));
		}
	}
}
