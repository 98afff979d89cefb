/*
 * Holds the registry keys for the strategies a model uses: aggregation and intersection for
 * statements and conditions, intersection for rules, conflict and selection. Each key starts at
 * its ModelRegistry default, setters require a valid key, and verify looks up each key in the
 * registry for its kind. Two write-only properties assign several keys at once.
 */
using System;
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;
using Ralsavel.Core.Models.Registry;
using Ralsavel.Core.Models.Verification;

namespace Ralsavel.Core.Models.Code
{
	[Serializable]
	[ModelClass("Code", "StrategySettings", Type = ModelClassType.PropertyProvider)]
	public sealed class StrategySettings : CodeObject
	{
		#region Private fields

		/// <summary>
		/// Initializers run for each instance, so a new object starts from whatever the registry
		/// defaults are at construction.
		/// </summary>
		private RegistryKey statementAggregationStrategy = ModelRegistry.DefaultStatementAggregationStrategy;
		private RegistryKey statementIntersectionStrategy = ModelRegistry.DefaultStatementIntersectionStrategy;
		private RegistryKey conditionAggregationStrategy = ModelRegistry.DefaultConditionAggregationStrategy;
		private RegistryKey conditionIntersectionStrategy = ModelRegistry.DefaultConditionIntersectionStrategy;
		private RegistryKey ruleIntersectionStrategy = ModelRegistry.DefaultRuleIntersectionStrategy;
		private RegistryKey conflictStrategy = ModelRegistry.DefaultConflictStrategy;
		private RegistryKey selectionStrategy = ModelRegistry.DefaultSelectionStrategy;

		#endregion
		#region Public Properties

		public RegistryKey StatementAggregationStrategy
		{
			get { return statementAggregationStrategy; }
			// IsValid checks only the key itself; membership in the aggregation registry is
			// checked later in verify.
			set { Contract.Requires(value.IsValid()); statementAggregationStrategy = value; }
		}

		public RegistryKey StatementIntersectionStrategy
		{
			get { return statementIntersectionStrategy; }
			set { Contract.Requires(value.IsValid()); statementIntersectionStrategy = value; }
		}

		public RegistryKey ConditionAggregationStrategy
		{
			get { return conditionAggregationStrategy; }
			set { Contract.Requires(value.IsValid()); conditionAggregationStrategy = value; }
		}

		public RegistryKey ConditionIntersectionStrategy
		{
			get { return conditionIntersectionStrategy; }
			set { Contract.Requires(value.IsValid()); conditionIntersectionStrategy = value; }
		}

		public RegistryKey RuleIntersectionStrategy
		{
			get { return ruleIntersectionStrategy; }
			set { Contract.Requires(value.IsValid()); ruleIntersectionStrategy = value; }
		}

		public RegistryKey ConflictStrategy
		{
			get { return conflictStrategy; }
			set { Contract.Requires(value.IsValid()); conflictStrategy = value; }
		}

		public RegistryKey SelectionStrategy
		{
			get { return selectionStrategy; }
			set { Contract.Requires(value.IsValid()); selectionStrategy = value; }
		}

		/// <summary>
		/// Write-only, so reading back means reading StatementAggregationStrategy or
		/// ConditionAggregationStrategy. Rules have no aggregation key, so this setter does not
		/// touch them.
		/// </summary>
		public RegistryKey AggregationStrategy
		{
			set
			{
				Contract.Requires(value.IsValid());
				// Assigns through the properties, so each target setter checks the same
				// precondition again.
				StatementAggregationStrategy = value;
				ConditionAggregationStrategy = value;
			}
		}

		/// <summary>
		/// Also write-only but covers three keys. Setting it to key K leaves the statement,
		/// condition and rule intersection keys all equal to K, and leaves the aggregation,
		/// conflict and selection keys unchanged.
		/// </summary>
		public RegistryKey IntersectionStrategy
		{
			set
			{
				Contract.Requires(value.IsValid());
				StatementIntersectionStrategy = value;
				ConditionIntersectionStrategy = value;
				RuleIntersectionStrategy = value;
			}
		}

		#endregion
		#region Constructor

		public StrategySettings()
		{
		}

		#endregion
		#region Verification methods

		protected override void verify(VerificationArguments arguments)
		{
			// One pattern serves all seven checks; {0} receives the missing key, and the property
			// name passed alongside identifies which check failed.
			const string keyNotFoundPattern = "Стратегия \"{0}\" не найдена в реестре объектов.";
			// Each key is checked against the registry for its own kind. Both aggregation keys go
			// to the aggregation registry and all three intersection keys to the intersection
			// registry, so a key valid in one registry can still fail in another.
			VerifyRegistryKey(StatementAggregationStrategy, "StatementAggregationStrategy", ModelRegistry.AggregationStrategyRegistry, keyNotFoundPattern, arguments);
			VerifyRegistryKey(StatementIntersectionStrategy, "StatementIntersectionStrategy", ModelRegistry.IntersectionStrategyRegistry, keyNotFoundPattern, arguments);
			VerifyRegistryKey(ConditionAggregationStrategy, "ConditionAggregationStrategy", ModelRegistry.AggregationStrategyRegistry, keyNotFoundPattern, arguments);
			VerifyRegistryKey(ConditionIntersectionStrategy, "ConditionIntersectionStrategy", ModelRegistry.IntersectionStrategyRegistry, keyNotFoundPattern, arguments);
			VerifyRegistryKey(RuleIntersectionStrategy, "RuleIntersectionStrategy", ModelRegistry.IntersectionStrategyRegistry, keyNotFoundPattern, arguments);
			VerifyRegistryKey(ConflictStrategy, "ConflictStrategy", ModelRegistry.ConflictStrategyRegistry, keyNotFoundPattern, arguments);
			VerifyRegistryKey(SelectionStrategy, "SelectionStrategy", ModelRegistry.SelectionStrategyRegistry, keyNotFoundPattern, arguments);
		}

		#endregion
	}
}
