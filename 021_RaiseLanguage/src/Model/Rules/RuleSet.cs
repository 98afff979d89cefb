/*
 * Named collection of Rule objects; every constructor and the Name setter require a name passing
 * KnowledgeRules.NameIsValid, which the invariant also keeps.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;

using Raise.Language.Rules;

namespace Raise.Language.Model.Rules
{
	public sealed class RuleSet
	{
		private string name;
		private RuleCollection rules;

		public RuleSet(string name)
		{
			Contract.Requires<ArgumentException>(KnowledgeRules.NameIsValid(name));
		}

		public RuleSet(string name, IList<Rule> rules)
		{
			Contract.Requires<ArgumentException>(KnowledgeRules.NameIsValid(name));
		}

		/// <summary>
		/// Private overload taking a RuleCollection directly, reachable only from inside this
		/// class.
		/// </summary>
		private RuleSet(string name, RuleCollection rules)
		{
			Contract.Requires<ArgumentException>(KnowledgeRules.NameIsValid(name));
		}

		[ContractInvariantMethod]
		private void ObjectInvariant()
		{
			Contract.Invariant(KnowledgeRules.NameIsValid(this.name));
		}

		public string Name
		{
			set
			{
				Contract.Requires<ArgumentException>(KnowledgeRules.NameIsValid(value));
			}
		}


		public RuleCollection Rules
		{
			set
			{
				// A null rule collection throws ArgumentNullException.
				Contract.Requires<ArgumentNullException>(value != null);
			}
		}
	}
}
