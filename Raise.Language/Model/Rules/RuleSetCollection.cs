/*
 * Keeps rule sets keyed by their Name and hands out fresh names made of RuleSet followed by a
 * positive counter. CreateRuleSet asks GetNextName for the first unused name, builds the set
 * through a factory delegate and adds it. GetData and CreateFromData convert the whole collection
 * to and from a RuleSetDataCollection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Xml.Serialization;

using Raise.Language.Rules;
using Raise.ObjectModel;

namespace Raise.Language.Model.Rules
{
	public sealed class RuleSetCollection :
	NotNullKeyedCollection<string, RuleSet>
	{
		#region Nested Declarations

		private const string nameTemplate = @"RuleSet{0}";

		#endregion // Nested Declarations


		#region Fields

		#region Non-Serialized

		/// <summary>
		/// Next counter value to probe; it starts at 1 and only grows, which keeps getName's
		/// positive-index precondition true.
		/// </summary>
		private int nameIndex;
		private bool isTransition;

		#endregion // Non-Serialized

		#endregion // Fields


		#region Constructors

		public RuleSetCollection() :
		base()
		{
			nameIndex = 1;
		}

		#endregion // Constructors


		#region Functions

		#region RuleSetCollectionMembers

		/// <summary>
		/// checked makes the increment throw OverflowException past int.MaxValue instead of
		/// wrapping to a negative index.
		/// </summary>
		private void incrementNameIndex()
		{
			checked
			{
				this.nameIndex++;
			}
		}

		private static string getName(int nameIndex)
		{
			Contract.Requires(nameIndex > 0);

			var result = string.Format(nameTemplate, nameIndex);
			Contract.Assume(KnowledgeRules.NameIsValid(result));
			Contract.Ensures(KnowledgeRules.NameIsValid(result));

			return result;
		}

		public RuleSet CreateRuleSet()
		{
			var result = createRuleSet(ruleSetName => new RuleSet(ruleSetName));
			Contract.Ensures(result != null);
			Contract.Ensures(this.Contains(result));

			return result;
		}

		public RuleSet CreateRuleSet(IList<Rule> rules)
		{
			var result = createRuleSet(ruleSetName => new RuleSet(ruleSetName, rules));
			Contract.Ensures(result != null);
			Contract.Ensures(this.Contains(result));

			return result;
		}

		/// <summary>
		/// Shared by both CreateRuleSet overloads: the name is chosen before the factory runs, and
		/// the new set is added under the key GetKeyForItem returns, its Name.
		/// </summary>
		private RuleSet createRuleSet(Func<string, RuleSet> ruleSetFabric)
		{
			Contract.Requires(ruleSetFabric != null);

			var name = GetNextName();

			var result = ruleSetFabric(name);
			this.Add(result);

			Contract.Ensures(result != null);
			Contract.Ensures(this.Contains(result));

			return result;
		}

		/// <summary>
		/// Probes names from the current counter upward until one is not a key here; the counter is
		/// not advanced past the name it returns. Example: an empty collection gives RuleSet1; once
		/// that set is added, the next call finds RuleSet1 taken, increments to 2 and gives
		/// RuleSet2. Calling twice without adding returns the same name.
		/// </summary>
		public string GetNextName()
		{
			string result;

			while (true)
			{
				var name = getName(this.nameIndex);
				if (!Contains(name))
				{
					result = name;
					break;
				}
				else
				{
					incrementNameIndex();
				}
			}

			Contract.Ensures(KnowledgeRules.NameIsValid(result));

			return result;
		}

		/// <summary>
		/// Gets a data presentation of the current object.
		/// </summary>
		/// <returns>The data presentation of the current object.</returns>
		public RuleSetDataCollection GetData()
		{
			var result = new RuleSetDataCollection();
			var ruleSetDatas = this.Select(ruleSet => ruleSet.GetData());
			foreach (var ruleSetData in ruleSetDatas)
			{
				result.Add(ruleSetData);
			}

			Contract.Ensures(result != null);

			return result;
		}

		#region Invariant

		[ContractInvariantMethod]
		private void Invariant()
		{
			if (!this.isTransition)
			{
				this.isTransition = true;

				try
				{
					Contract.Invariant(this.nameIndex > 0);
				}
				finally
				{
					this.isTransition = false;
				}
			}
		}

		#endregion // Invariant

		#endregion // RuleSetCollectionMembers


		#region Protected Members

		#region RuleSetCollectionMembers

		protected override string GetKeyForItem(RuleSet item)
		{
			var result = item.Name;
			return result;
		}

		#endregion // RuleSetCollectionMembers

		#endregion // Protected Members


		#region Static Members

		#region RuleSetCollectionMembers

		public static RuleSetCollection CreateFromData(RuleSetDataCollection ruleSetDataCollection, IWordFabric wordFabric)
		{
			if (ruleSetDataCollection == null)
				throw new ArgumentNullException("ruleSetDataCollection");
			if (wordFabric == null)
				throw new ArgumentNullException("wordFabric");

			var result = new RuleSetCollection();

			// Names of loaded sets do not move the counter of the new collection; GetNextName
			// later skips them by probing.
			var items = ruleSetDataCollection.Select(ruleSetData => RuleSet.CreateFromData(ruleSetData, wordFabric));
			foreach (var item in items)
			{
				result.Add(item);
			}

			Contract.Ensures(result != null);

			return result;
		}

		#endregion // RuleSetCollectionMembers

		#endregion // Static Members

		#endregion // Functions
	}
}
