using System;
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;
using Ralsavel.Core.Models.Verification;

namespace Ralsavel.Core.Models.Code
{
	/// <summary>
	/// Registered as a property provider, like CodeGenerationParameters, and holds one registry key
	/// for each inference strategy.
	/// </summary>
	[Serializable]
	[ModelClass("Code", "StrategySettings", Type = ModelClassType.PropertyProvider)]
	public sealed class StrategySettings : CodeObject
	{
		#region Private fields

		private RegistryKey statementAggregationStrategy;
		private RegistryKey statementIntersectionStrategy;
		private RegistryKey conditionAggregationStrategy;
		private RegistryKey conditionIntersectionStrategy;
		private RegistryKey ruleIntersectionStrategy;
		private RegistryKey conflictStrategy;
		private RegistryKey selectionStrategy;

		#endregion
		#region Public Properties

		/// <summary>
		/// Every strategy setter requires a valid registry key, so a strategy can never be cleared
		/// by setting an invalid one.
		/// </summary>
		public RegistryKey StatementAggregationStrategy
		{
			get { return statementAggregationStrategy; }
			set { Contract.Requires(value.IsValid()); }
		}

		public RegistryKey StatementIntersectionStrategy
		{
			get { return statementIntersectionStrategy; }
			set { Contract.Requires(value.IsValid()); }
		}

		public RegistryKey ConditionAggregationStrategy
		{
			get { return conditionAggregationStrategy; }
			set { Contract.Requires(value.IsValid()); }
		}

		public RegistryKey ConditionIntersectionStrategy
		{
			get { return conditionIntersectionStrategy; }
			set { Contract.Requires(value.IsValid()); }
		}

		public RegistryKey RuleIntersectionStrategy
		{
			get { return ruleIntersectionStrategy; }
			set { Contract.Requires(value.IsValid()); }
		}

		public RegistryKey ConflictStrategy
		{
			get { return conflictStrategy; }
			set { Contract.Requires(value.IsValid()); }
		}

		public RegistryKey SelectionStrategy
		{
			get { return selectionStrategy; }
			set { Contract.Requires(value.IsValid()); }
		}

		/// <summary>
		/// Only a setter is declared. It acts as a shortcut that sets the aggregation strategies
		/// together, so there is nothing single to read back.
		/// </summary>
		public RegistryKey AggregationStrategy
		{
			set { Contract.Requires(value.IsValid()); }
		}

		/// <summary>
		/// Also setter-only: a shortcut that sets the intersection strategies together.
		/// </summary>
		public RegistryKey IntersectionStrategy
		{
			set { Contract.Requires(value.IsValid()); }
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
		}

		#endregion
	}
}
