/*
 * Holds the model class names as string constants. Each value is the same text as its identifier,
 * and Unknown has its own name. Because these are const, their values are compiled into the
 * assemblies that use them, so changing one requires rebuilding those assemblies.
 */
namespace Ralsavel.Core.Models
{
    public static class ModelClassNames
    {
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
}
