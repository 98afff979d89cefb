/*
 * Hands out meta-rules one at a time, highest "Priority" metadata first. The constructor sorts
 * them into a queue, and each SelectNextRule call moves the head of the queue into the selected
 * collection and only then raises RuleSelected.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Ralsavel.Shell.Inference
{
	public class MetaConflictingSet
	{
		public event EventHandler<MetaRuleEventArgs> RuleSelected;

		protected System.Collections.Generic.Queue<MetaRule> SelectingRulesOrdered
		{
			get;
			private set;
		}

		protected MetaRuleCollection SelectedRulesCollection
		{
			get;
			private set;
		}

		public ReadOnlyCollection<MetaRule> SelectedRules
		{
			get;
			private set;
		}

		public int SelectingRemains
		{
			get
			{
				return SelectingRulesOrdered.Count;
			}
		}

		protected virtual void OnRuleSelected(MetaRule rule)
		{
			if (!ReferenceEquals(RuleSelected, null))
				RuleSelected(this, new MetaRuleEventArgs(rule));
		}

		public MetaConflictingSet(IEnumerable<MetaRule> items)
		{
			if (ReferenceEquals(items, null))
				throw new ArgumentNullException("items");

			// The metadata value is unboxed straight to long, so it must be stored as a boxed
			// long; OrderByDescending is stable, so rules with equal priority keep their input
			// order.
			var orderedItems = items.OrderByDescending(metaRule => (long)metaRule.Metadata["Priority"]);

			SelectingRulesOrdered = new System.Collections.Generic.Queue<MetaRule>(orderedItems);

			SelectedRulesCollection = new MetaRuleCollection();
			// A live read-only view over SelectedRulesCollection, so rules added later show up
			// here as well.
			SelectedRules = new ReadOnlyCollection<MetaRule>(SelectedRulesCollection);
		}

		public MetaRule SelectNextRule()
		{
			if (SelectingRulesOrdered.Count > 0)
			{
				MetaRule result = SelectingRulesOrdered.Dequeue();

				SelectedRulesCollection.Add(result);

				OnRuleSelected(result);

				return result;
			}

			return null;
		}
	}
}
