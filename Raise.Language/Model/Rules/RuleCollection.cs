/*
 * Holds the rules of a rule set in order, on top of NotNullCollection, and converts them to and
 * from a RuleDataCollection. GetData and CreateFromData walk the items in order and hand each
 * element to Rule.GetData or Rule.CreateFromData. The rule order is therefore kept in both
 * directions, and an empty input gives an empty result.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;

using Raise.ObjectModel;

namespace Raise.Language.Model.Rules
{
	/// <summary>
	/// The rules of a <see cref="RuleSet"/>, in order.
	/// </summary>
	public sealed class RuleCollection :
	NotNullCollection<Rule>
	{
		#region Constructors

		public RuleCollection() :
		base()
		{
		}

		public RuleCollection(IList<Rule> items) :
		base(items)
		{
		}

		#endregion // Constructors


		#region Functions

		public RuleDataCollection GetData()
		{
			Contract.Ensures(Contract.Result<RuleDataCollection>() != null);

			var result = new RuleDataCollection();
			foreach (var rule in this)
			{
				result.Add(rule.GetData());
			}

			return result;
		}

		public static RuleCollection CreateFromData(RuleDataCollection ruleDataCollection, IWordFabric wordFabric)
		{
			Contract.Requires<ArgumentNullException>(ruleDataCollection != null, "ruleDataCollection");
			Contract.Requires<ArgumentNullException>(wordFabric != null, "wordFabric");
			Contract.Ensures(Contract.Result<RuleCollection>() != null);

			var result = new RuleCollection();
			foreach (var ruleData in ruleDataCollection)
			{
				// The same word factory is passed to every rule built from the collection.
				result.Add(Rule.CreateFromData(ruleData, wordFabric));
			}

			return result;
		}

		#endregion // Functions
	}
}
