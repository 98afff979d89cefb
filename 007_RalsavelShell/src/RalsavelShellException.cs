/*
 * Exception type for shell errors, identified by string keys. Each constant's value equals its own
 * name and is passed to the constructor to select the error, as in new
 * RalsavelShellException(MethodAccessProviderReinit). GetMessage turns a key into its text by
 * looking it up in the "shell" item names under this class's name.
 */
using System;
using System.Security;
using Ralsavel.ObjectModel;

namespace Ralsavel.Shell
{
	[Serializable]
	public class RalsavelShellException: RalsavelTypedException
	{
		/// <summary>
		/// Thrown by Step.Rollback while the environment is still in SetupGlobalsMode.
		/// </summary>
		public const string CannotRollbackDuringInit = "CannotRollbackDuringInit";

		public const string ConfidenceContextNotSelected = "ConfidenceContextNotSelected";

		public const string ConflictingSetRulesNotSelected = "ConflictingSetRulesNotSelected";

		public const string ConflictStrategyNotApplied = "ConflictStrategyNotApplied";

		/// <summary>
		/// Thrown by Step.Rollback when the step is not the environment's current step, including
		/// when there is no current step.
		/// </summary>
		public const string CurrentStepNotExist = "CurrentStepNotExist";

		/// <summary>
		/// Thrown by postExecuteInMode when outer mode levels are still active as a level ends,
		/// before that level is popped.
		/// </summary>
		public const string ExecutionStateChangingFailed = "ExecutionStateChangingFailed";

		public const string GlobalsAlreadySet = "GlobalsAlreadySet";

		public const string GoalFailedInFind = "GoalFailedInFind";

		public const string InvalidInputVersionsCount = "InvalidInputVersionsCount";

		public const string InvalidIfStatementResult = "InvalidIfStatementResult";

		public const string InvalidManagerProcessorObject = "InvalidManagerProcessorObject";

		public const string InvalidManagerProcessorType = "InvalidManagerProcessorType";

		public const string InvalidManagerProcessTokenKey = "InvalidManagerProcessTokenKey";

		public const string InvalidMetadataValue = "InvalidMetadataValue";

		public const string InvalidObjectType = "InvalidObjectType";

		public const string InvalidOutputVersionsCount = "InvalidOutputVersionsCount";

		public const string InvalidRuleOrder = "InvalidRuleOrder";

		public const string InvalidRuleSetType = "InvalidRuleSetType";

		public const string InvalidSetupRulesOrderResult = "InvalidSetupRulesOrderResult";

		public const string InvalidTemplateString = "InvalidTemplateString";

		public const string InvalidTypeContract = "InvalidTypeContract";

		public const string InvalidTypeExplicitConversion = "InvalidTypeExplicitConversion";

		public const string InvalidTypeImplicitConversion = "InvalidTypeImplicitConversion";

		public const string InvalidVariableLink = "InvalidVariableLink";

		public const string InvalidVariableResultingType = "InvalidVariableResultingType";

		public const string KnowledgeExecution = "KnowledgeExecution";

		/// <summary>
		/// Thrown by KnowledgeMethodAccessProvider.Check when the checking object is not the same
		/// reference as the initial object.
		/// </summary>
		public const string KnowledgeMethodAccessFailed = "KnowledgeMethodAccessFailed";

		public const string KnowledgeMetadataReinit = "KnowledgeMetadataReinit";

		public const string ManagerProcessorTasksAlreadySet = "ManagerProcessorTasksAlreadySet";

		public const string MetadataAccessError = "MetadataAccessError";

		public const string MetadataNamespaceAlreadyExists = "MetadataNamespaceAlreadyExists";

		public const string MetaRulePriorityChangingFailed = "MetaRulePriorityChangingFailed";

		/// <summary>
		/// Thrown when SetCheckingObject is called after a non-null checking object was already
		/// set.
		/// </summary>
		public const string MethodAccessProviderReinit = "MethodAccessProviderReinit";

		public const string RuleSetNotSelected = "RuleSetNotSelected";

		public const string TransactionsForbidden = "TransactionsForbidden";

		public const string TransactionsForbiddenInFind = "TransactionsForbiddenInFind";

		public const string UnknownKnowledgeDomain = "UnknownKnowledgeDomain";

		public const string UnknownTriggerKnowledge = "UnknownTriggerKnowledge";

		public const string UnknownTriggerKnowledgeDomain = "UnknownTriggerKnowledgeDomain";

		public const string UnknownTriggerVariable = "UnknownTriggerVariable";

		public const string VariableChangingFailedInFind = "VariableChangingFailedInFind";

		public const string VariableChangingForbiddenInCondition = "VariableChangingForbiddenInCondition";

		/// <summary>
		/// The lookup always uses the RalsavelShellException name, so calls through a derived class
		/// still read these entries.
		/// </summary>
		public static string GetMessage(string exceptionType)
		{
			return (EnumUtility.GetItemName("shell", typeof(RalsavelShellException).Name, exceptionType));
		}
	}
}
