/*
 * Holds meta rules and runs each one's initialization or completion statement in enumeration
 * order; an exception from any meta rule stops the loop for the rest.
 */
using System.Collections.Generic;

namespace Ralsavel.Shell
{
	public sealed class MetaRuleCollection : KnowledgeCollection<MetaRule>
	{
		public MetaRuleCollection(IEnumerable<MetaRule> items = null, bool isReadOnly = false)
			: base(items, isReadOnly)
		{
		}

		public void InitializationStatement()
		{
			foreach (var metaRule in this)
				metaRule.InitializationStatement();
		}

		public void CompletionStatement()
		{
			foreach (var metaRule in this)
				metaRule.CompletionStatement();
		}
	}
}
