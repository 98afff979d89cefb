/*
 * Holds one rule as three words, IF, THEN and CHAIN, and converts it to and from its serializable
 * RuleData form. GetData asks each word for its own data and bundles the three results.
 * CreateFromData goes the other way: it asks the given word factory to build a word of each
 * expected type from the matching data field. The constructor, the setters and the contract
 * invariant together keep all three words non-null.
 */
using System;
using System.Diagnostics.Contracts;

namespace Raise.Language.Model.Rules
{
	/// <summary>
	/// A rule of a program: if the IF word holds, do the THEN word and go on in the chain named by
	/// the CHAIN word.
	/// </summary>
	public sealed class Rule
	{
		/// <summary>
		/// Every one of these fields is set in the constructor and re-checked by its setter, so
		/// ObjectInvariant holds after each public call.
		/// </summary>
		private IfWord ifWord;
		private ThenWord thenWord;
		private ChainWord chainWord;

		public Rule(IfWord ifWord, ThenWord thenWord, ChainWord chainWord)
		{
			Contract.Requires<ArgumentNullException>(ifWord != null);
			Contract.Requires<ArgumentNullException>(thenWord != null);
			Contract.Requires<ArgumentNullException>(chainWord != null);

			this.ifWord = ifWord;
			this.thenWord = thenWord;
			this.chainWord = chainWord;
		}

		[ContractInvariantMethod]
		private void ObjectInvariant()
		{
			Contract.Invariant(this.ifWord != null);
			Contract.Invariant(this.thenWord != null);
			Contract.Invariant(this.chainWord != null);
		}

		public IfWord IfWord
		{
			get { return this.ifWord; }
			set
			{
				Contract.Requires<ArgumentNullException>(value != null);
				this.ifWord = value;
			}
		}

		public ThenWord ThenWord
		{
			get { return this.thenWord; }
			set
			{
				Contract.Requires<ArgumentNullException>(value != null);
				this.thenWord = value;
			}
		}

		public ChainWord ChainWord
		{
			get { return this.chainWord; }
			set
			{
				Contract.Requires<ArgumentNullException>(value != null);
				this.chainWord = value;
			}
		}

		public RuleData GetData()
		{
			Contract.Ensures(Contract.Result<RuleData>() != null);

			// Each word converts itself, so the shape of the rule data follows whatever each
			// word's GetData returns.
			var result = new RuleData(this.ifWord.GetData(), this.thenWord.GetData(), this.chainWord.GetData());
			return result;
		}

		public static Rule CreateFromData(RuleData ruleData, IWordFabric wordFabric)
		{
			Contract.Requires<ArgumentNullException>(ruleData != null, "ruleData");
			Contract.Requires<ArgumentNullException>(wordFabric != null, "wordFabric");
			Contract.Ensures(Contract.Result<Rule>() != null);

			// The factory results go straight into the constructor, so a null word from the
			// factory fails the constructor's precondition.
			var result = new Rule(
				wordFabric.CreateWord<IfWord>(ruleData.IfWordData),
				wordFabric.CreateWord<ThenWord>(ruleData.ThenWordData),
				wordFabric.CreateWord<ChainWord>(ruleData.ChainWordData));
			return result;
		}
	}
}
