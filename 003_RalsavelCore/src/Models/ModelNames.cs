using System;

namespace Ralsavel.Core.Models
{
	/// <summary>
	/// Contains names of model classes.
	/// </summary>
	public static class ModelClassNames
	{
		/// <summary>
		/// These strings are used as class names in ModelClass attributes, for example on
		/// ConditionStatement.
		/// </summary>
		public const string ConditionStatement = "ConditionStatement";
		public const string Environment = "Environment";
		public const string KnowledgeDomain = "KnowledgeDomain";
		public const string MetaRule = "MetaRule";
		public const string PredicateStatement = "PredicateStatement";
		public const string ProcedureStatement = "ProcedureStatement";
		public const string KnowledgeBase = "KnowledgeBase";
		public const string Rule = "Rule";
		public const string RuleSet = "RuleSet";
		public const string Trigger = "Trigger";
		public const string TriggerCollection = "TriggerCollection";
		public const string TriggerKnowledge = "TriggerKnowledge";
		public const string Variable = "Variable";
		public const string Unknown = "Unknown";
		public const string CodeGenerationParameters = "CodeGenerationParameters";
		public const string StrategySettings = "StrategySettings";
	}

	/// <summary>
	/// Specifies type of a model class.
	/// </summary>
	public enum ModelClassType
	{
		/// <summary>
		/// Normal is 0, the default value.
		/// </summary>
		Normal = 0,
		PropertyProvider = 1,
	}

	/// <summary>
	/// Contains names of models.
	/// </summary>
	public static class ModelNames
	{
		/// <summary>
		/// The model name that is passed with the class names in ModelClass attributes.
		/// </summary>
		public const string Code = "Code";
	}

	/// <summary>
	/// Represents a method that filters model objects.
	/// </summary>
	public delegate bool ModelObjectFilter(ModelObjectData objectData);
}
