/*
 * Process-wide registries for variable types, consoles, inference units, model class display
 * names, shell classes, languages and four strategy kinds. The static constructor creates and
 * fills every registry once, before any member is used. The public RegistryKey fields are the keys
 * other code looks up, and the same strings are used when registering in the static constructor.
 * Changing a key therefore means changing its registration too. GetModelClassData maps
 * unregistered class names to the "Unknown" entry.
 */
using System;
using Ralsavel.Core.Models.Definitions;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.Models.Registry
{
	public static class ModelRegistry
	{
		/// <summary>
		/// Each field is assigned only in the static constructor. The properties return these same
		/// instances, so anything registered through them is visible to every caller.
		/// </summary>
		private static readonly ObjectRegistry<VariableTypeRegistryItem> variableTypeRegistry;
		private static readonly ObjectRegistry<ConsoleRegistryItem> consoleRegistry;
		private static readonly ObjectRegistry<InferenceUnitRegistryItem> inferenceUnitRegistry;
		private static readonly ObjectRegistry<ModelClassRegistryItem> modelClassRegistry;
		private static readonly ObjectRegistry<ShellClassesRegistryItem> shellClassesRegistry;
		private static readonly ObjectRegistry<LanguageRegistryItem> languageRegistry;
		private static readonly ObjectRegistry<StrategyRegistryItem> intersectionStrategyRegistry;
		private static readonly ObjectRegistry<StrategyRegistryItem> aggregationStrategyRegistry;
		private static readonly ObjectRegistry<StrategyRegistryItem> conflictStrategyRegistry;
		private static readonly ObjectRegistry<StrategyRegistryItem> selectionStrategyRegistry;

		/// <summary>
		/// Strings become RegistryKey values through conversion. "Default" can recur across
		/// registries because each registry is a separate object with its own keys.
		/// </summary>
		public static readonly RegistryKey DefaultVariableTypeCollection = "Default";

		public static readonly RegistryKey DefaultConsole = "Default";
		public static readonly RegistryKey FakeConsole = "Fake";

		public static readonly RegistryKey ForwardChainingUnit = "ForwardChaining";
		/// <summary>
		/// Static field initializers run in declaration order, so ForwardChainingUnit is already
		/// set here. Moving this line above it would read the key before it is assigned.
		/// </summary>
		public static readonly RegistryKey DefaultInferenceUnit = ForwardChainingUnit;

		public static readonly RegistryKey DefaultShellClasses = "Default";

		public static readonly RegistryKey CSharpLanguage = "CSharp";
		/// <summary>
		/// DefaultLanguage is an alias of CSharpLanguage and follows the same declaration-order
		/// rule.
		/// </summary>
		public static readonly RegistryKey DefaultLanguage = CSharpLanguage;

		/// <summary>
		/// Statement, condition and rule defaults all use "Strategy1". That key is registered in
		/// both the aggregation and the intersection registries below.
		/// </summary>
		public static readonly RegistryKey DefaultStatementAggregationStrategy = "Strategy1";
		public static readonly RegistryKey DefaultStatementIntersectionStrategy = "Strategy1";
		public static readonly RegistryKey DefaultConditionAggregationStrategy = "Strategy1";
		public static readonly RegistryKey DefaultConditionIntersectionStrategy = "Strategy1";
		public static readonly RegistryKey DefaultRuleIntersectionStrategy = "Strategy1";
		public static readonly RegistryKey DefaultConflictStrategy = "Default";
		public static readonly RegistryKey DefaultSelectionStrategy = "Best";

		public static ObjectRegistry<VariableTypeRegistryItem> VariableTypeRegistry
		{
			get { return variableTypeRegistry; }
		}

		public static ObjectRegistry<ConsoleRegistryItem> ConsoleRegistry
		{
			get { return consoleRegistry; }
		}

		public static ObjectRegistry<InferenceUnitRegistryItem> InferenceUnitRegistry
		{
			get { return inferenceUnitRegistry; }
		}

		public static ObjectRegistry<ModelClassRegistryItem> ModelClassRegistry
		{
			get { return modelClassRegistry; }
		}

		public static ObjectRegistry<ShellClassesRegistryItem> ShellClassesRegistry
		{
			get { return shellClassesRegistry; }
		}

		public static ObjectRegistry<LanguageRegistryItem> LanguageRegistry
		{
			get { return languageRegistry; }
		}

		public static ObjectRegistry<StrategyRegistryItem> AggregationStrategyRegistry
		{
			get { return aggregationStrategyRegistry; }
		}

		public static ObjectRegistry<StrategyRegistryItem> IntersectionStrategyRegistry
		{
			get { return intersectionStrategyRegistry; }
		}

		public static ObjectRegistry<StrategyRegistryItem> ConflictStrategyRegistry
		{
			get { return conflictStrategyRegistry; }
		}

		public static ObjectRegistry<StrategyRegistryItem> SelectionStrategyRegistry
		{
			get { return selectionStrategyRegistry; }
		}

		/// <summary>
		/// The key fields' initializers have already run when this body starts, so every key passed
		/// to RegisterItem below is set.
		/// </summary>
		static ModelRegistry()
		{
			variableTypeRegistry = new ObjectRegistry<VariableTypeRegistryItem>();
			consoleRegistry = new ObjectRegistry<ConsoleRegistryItem>();
			inferenceUnitRegistry = new ObjectRegistry<InferenceUnitRegistryItem>();
			modelClassRegistry = new ObjectRegistry<ModelClassRegistryItem>();
			shellClassesRegistry = new ObjectRegistry<ShellClassesRegistryItem>();
			languageRegistry = new ObjectRegistry<LanguageRegistryItem>();
			aggregationStrategyRegistry = new ObjectRegistry<StrategyRegistryItem>();
			intersectionStrategyRegistry = new ObjectRegistry<StrategyRegistryItem>();
			conflictStrategyRegistry = new ObjectRegistry<StrategyRegistryItem>();
			selectionStrategyRegistry = new ObjectRegistry<StrategyRegistryItem>();

			// The default variable type collection points at
			// VariableTypeCollection.CreateDefaultTypeCollection in namespaces Ralsavel and Shell,
			// and lists seven type names.
			VariableTypeRegistry.RegisterItem(
				new VariableTypeRegistryItem(DefaultVariableTypeCollection,
						  MethodDefinition.Create("VariableTypeCollection", "CreateDefaultTypeCollection", new[] { "Ralsavel", "Shell" }),
						  new[] { "Boolean", "String", "Real", "Integer", "Decimal", "DateTime", "TimeSpan" }));

			// The Default and Fake consoles both refer to factory methods on ShellConsole and
			// differ in method name and interface type.
			ConsoleRegistry.RegisterItem(new ConsoleRegistryItem(DefaultConsole, MethodDefinition.Create("ShellConsole", "CreateDefaultConsole", new string[] { "Ralsavel", "Shell", "Console" }), ConsoleInterfaceType.CUI));

			ConsoleRegistry.RegisterItem(new ConsoleRegistryItem(FakeConsole, MethodDefinition.Create("ShellConsole", "CreateFakeConsole", new string[] { "Ralsavel", "Shell", "Console" }), ConsoleInterfaceType.Fake));

			// The only inference unit is registered under ForwardChainingUnit, which is also
			// DefaultInferenceUnit.
			InferenceUnitRegistry.RegisterItem(
				new InferenceUnitRegistryItem(ForwardChainingUnit, TypeDefinition.Create("ForwardChainingUnit", new[] { "Ralsavel", "Shell", "Inference" })));

			// Each model class name is paired with a Russian display name. The "Unknown" entry is
			// the fallback that GetModelClassData depends on, so it must stay registered.
			ModelClassRegistry.RegisterItem(new ModelClassRegistryItem("ConditionStatement", "Выражение условия"));
			ModelClassRegistry.RegisterItem(new ModelClassRegistryItem("Environment", "Среда выполнения"));
			ModelClassRegistry.RegisterItem(new ModelClassRegistryItem("KnowledgeDomain", "Предметная область"));
			ModelClassRegistry.RegisterItem(new ModelClassRegistryItem("MetaRule", "Метапродукция"));
			ModelClassRegistry.RegisterItem(new ModelClassRegistryItem("PredicateStatement", "Выражение предиката"));
			ModelClassRegistry.RegisterItem(new ModelClassRegistryItem("ProcedureStatement", "Выражение"));
			ModelClassRegistry.RegisterItem(new ModelClassRegistryItem("KnowledgeBase", "База знаний"));
			ModelClassRegistry.RegisterItem(new ModelClassRegistryItem("Rule", "Продукция"));
			ModelClassRegistry.RegisterItem(new ModelClassRegistryItem("RuleSet", "Набор продукций"));
			ModelClassRegistry.RegisterItem(new ModelClassRegistryItem("Trigger", "Триггер"));
			ModelClassRegistry.RegisterItem(new ModelClassRegistryItem("TriggerCollection", "Коллекция триггеров"));
			ModelClassRegistry.RegisterItem(new ModelClassRegistryItem("TriggerKnowledge", "Пользовательский триггер"));
			ModelClassRegistry.RegisterItem(new ModelClassRegistryItem("Variable", "Переменная"));
			ModelClassRegistry.RegisterItem(new ModelClassRegistryItem("Unknown", "Объект"));
			ModelClassRegistry.RegisterItem(new ModelClassRegistryItem("CodeGenerationParameters", "Параметры генерации кода"));
			ModelClassRegistry.RegisterItem(new ModelClassRegistryItem("StrategySettings", "Настройки стратегий"));

			// Shell classes are built from DefaultShellClasses by ShellClassesRegistryItemBuilder
			// instead of being constructed directly.
			ShellClassesRegistry.RegisterItem(new ShellClassesRegistryItemBuilder().Build(DefaultShellClasses));

			LanguageRegistry.RegisterItem(new LanguageRegistryItem(CSharpLanguage, "CSharp", "CSharp"));

			// Aggregation and intersection each register Strategy1 through Strategy4, with the
			// display name equal to the key.
			AggregationStrategyRegistry.RegisterItem(new StrategyRegistryItem("Strategy1", "Strategy1"));
			AggregationStrategyRegistry.RegisterItem(new StrategyRegistryItem("Strategy2", "Strategy2"));
			AggregationStrategyRegistry.RegisterItem(new StrategyRegistryItem("Strategy3", "Strategy3"));
			AggregationStrategyRegistry.RegisterItem(new StrategyRegistryItem("Strategy4", "Strategy4"));

			IntersectionStrategyRegistry.RegisterItem(new StrategyRegistryItem("Strategy1", "Strategy1"));
			IntersectionStrategyRegistry.RegisterItem(new StrategyRegistryItem("Strategy2", "Strategy2"));
			IntersectionStrategyRegistry.RegisterItem(new StrategyRegistryItem("Strategy3", "Strategy3"));
			IntersectionStrategyRegistry.RegisterItem(new StrategyRegistryItem("Strategy4", "Strategy4"));

			// Conflict strategies include "Default", the key held by DefaultConflictStrategy.
			ConflictStrategyRegistry.RegisterItem(new StrategyRegistryItem("BookStack", "BookStack"));
			ConflictStrategyRegistry.RegisterItem(new StrategyRegistryItem("Default", "Default"));
			ConflictStrategyRegistry.RegisterItem(new StrategyRegistryItem("Diversity", "Diversity"));
			ConflictStrategyRegistry.RegisterItem(new StrategyRegistryItem("MetaRules", "MetaRules"));
			ConflictStrategyRegistry.RegisterItem(new StrategyRegistryItem("Novelty", "Novelty"));
			ConflictStrategyRegistry.RegisterItem(new StrategyRegistryItem("Priority", "Priority"));
			ConflictStrategyRegistry.RegisterItem(new StrategyRegistryItem("Specificity", "Specificity"));

			// Selection strategies include "Best", the key held by DefaultSelectionStrategy.
			SelectionStrategyRegistry.RegisterItem(new StrategyRegistryItem("All", "All"));
			SelectionStrategyRegistry.RegisterItem(new StrategyRegistryItem("Best", "Best"));
			SelectionStrategyRegistry.RegisterItem(new StrategyRegistryItem("SpecAll", "SpecAll"));
			SelectionStrategyRegistry.RegisterItem(new StrategyRegistryItem("SpecAny", "SpecAny"));
			SelectionStrategyRegistry.RegisterItem(new StrategyRegistryItem("SpecExt", "SpecExt"));
		}

		/// <summary>
		/// For example, "Rule" returns its own entry, while an unregistered name such as "Foo"
		/// returns the "Unknown" entry instead of failing.
		/// </summary>
		public static ModelClassRegistryItem GetModelClassData(string className)
		{
			var key = (RegistryKey)className;

			if (!ModelClassRegistry.ContainsKey(key))
			{
				return ModelClassRegistry[(RegistryKey)"Unknown"];
			}

			return ModelClassRegistry[key];
		}
	}
}
