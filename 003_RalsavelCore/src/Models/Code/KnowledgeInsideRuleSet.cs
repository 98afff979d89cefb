/*
 * Abstract base for knowledge stored inside a rule set that can be searched for, renamed and
 * removed there. Subclasses supply the rule set collection that holds them and add their own
 * references to a KnowledgeReferencesFound accumulator. Rename and Remove each come in two public
 * forms. One form takes references found earlier. The other takes a rule set, and its local
 * contract function produces the references through FindReferences. Either way, the result matches
 * the Func parameter of the private rename and remove. Trigger references are matched on the
 * trigger type and on the target name equalling this item's Name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using Ralsavel.Shared.Rules;

namespace Ralsavel.Core.Models.Code
{
	[Serializable]
	[ContractClass(typeof(KnowledgeInsideRuleSetContract))]
	public abstract class KnowledgeInsideRuleSet : Knowledge
	{
		#region Private abstract methods

		protected abstract IKnowledgeCollection<KnowledgeInsideRuleSet> getParentCollection(RuleSet ruleSet);
		/// <summary>
		/// Subclasses add their references to the passed accumulator; the contract class requires
		/// it to be non-null.
		/// </summary>
		protected abstract void findReferences(KnowledgeReferencesFound foundReferences);

		#endregion
		#region Contract methods

		private void checkFoundReferences(KnowledgeReferencesFound foundReferences)
		{
			Contract.Requires(foundReferences != null);
		}

		private IKnowledgeCollection<KnowledgeInsideRuleSet> getParentCollectionAndCheckRuleSet(RuleSet ruleSet)
		{
			Contract.Requires(ruleSet != null);

			return null;
		}

		protected bool ContainsThis(StringReferenceCollection collection)
		{
			Contract.Requires<ArgumentNullException>(collection != null);

			return false;
		}

		/// <summary>
		/// Static, so it acts only on the passed collection and the two names; a null in any of the
		/// three raises ArgumentNullException through Contract.Requires with an exception type.
		/// </summary>
		protected static void RenameReferences(StringReferenceCollection referencesCollection, String oldName, String newName)
		{
			Contract.Requires<ArgumentNullException>(referencesCollection != null);
			Contract.Requires<ArgumentNullException>(oldName != null);
			Contract.Requires<ArgumentNullException>(newName != null);
		}

		protected void FindTriggerReferences(TriggerType affectedTriggerType, RuleSet ruleSet, KnowledgeReferencesFound foundReferences)
		{
			Contract.Requires<ArgumentNullException>(ruleSet != null);
			Contract.Requires<ArgumentNullException>(foundReferences != null);
		}

		/// <summary>
		/// Generic over the knowledge type. getEnumeratedTriggersFunc maps each item to a deferred
		/// trigger source, which is the shape that getRuleTriggers and getMetaRuleTriggers return.
		/// </summary>
		private void findTriggerReferencesInCollection<TKnowledge>(
			KnowledgeCollection<TKnowledge> knowledgeCollection,
			Func<TKnowledge, Func<IEnumerable<Trigger>>> getEnumeratedTriggersFunc,
			TriggerType affectedTriggerType,
			KnowledgeReferencesFound foundReferences)
			where TKnowledge : KnowledgeInsideRuleSet
		{
			Contract.Requires(knowledgeCollection != null);
			Contract.Requires(getEnumeratedTriggersFunc != null);
			Contract.Requires(foundReferences != null);

			// Both conditions must hold. A trigger of the affected type that targets a different
			// name is not counted, and neither is a trigger of another type that targets this
			// Name.
			bool hasAffectedTrigger(Trigger trigger) =>
				trigger.Type == affectedTriggerType &&
				trigger.TargetName == Name;
		}

		#endregion
		#region Constructor

		protected KnowledgeInsideRuleSet()
		{
		}

		#endregion
		#region Public methods

		public KnowledgeReferencesFoundModelData GetReferencesModelData(RuleSet ruleSet)
		{
			Contract.Requires<ArgumentNullException>(ruleSet != null);

			return default(KnowledgeReferencesFoundModelData);
		}

		public KnowledgeReferencesFound FindReferences(RuleSet ruleSet)
		{
			return null;
		}

		public void Rename(String newName, KnowledgeReferencesFound foundReferences)
		{
			// Returns the references exactly as passed, so this form reuses a search the caller
			// already made.
			KnowledgeReferencesFound contract() => foundReferences;

			Contract.Requires<ArgumentNullException>(foundReferences != null);
		}

		public void Rename(String newName, RuleSet ruleSet)
		{
			// Calls FindReferences on every invocation, so the result reflects the rule set at the
			// moment it is read.
			KnowledgeReferencesFound contract() => FindReferences(ruleSet);

			Contract.Requires<ArgumentNullException>(ruleSet != null);
		}

		private void rename(String newName, RuleSet ruleSet, Func<KnowledgeReferencesFound> getFoundReferences)
		{
			// True for any knowledge whose Name already equals newName, which marks a clash with
			// the requested name.
			bool knowledgeExists(KnowledgeInsideRuleSet knowledge) =>
				knowledge.Name == newName;

			Contract.Requires(ruleSet != null);
			Contract.Requires(getFoundReferences != null);
		}

		/// <summary>
		/// By default, removes both the knowledge and its references.
		/// </summary>
		public void Remove(KnowledgeReferencesFound foundReferences, KnowledgeRemoveMethod removeMethod = KnowledgeRemoveMethod.KnowledgeAndReferences)
		{
			KnowledgeReferencesFound contract() => foundReferences;

			Contract.Requires<ArgumentNullException>(foundReferences != null);
		}

		public void Remove(RuleSet ruleSet, KnowledgeRemoveMethod removeMethod = KnowledgeRemoveMethod.KnowledgeAndReferences)
		{
			KnowledgeReferencesFound contract() => FindReferences(ruleSet);

			Contract.Requires<ArgumentNullException>(ruleSet != null);
		}

		private void remove(RuleSet ruleSet, Func<KnowledgeReferencesFound> getFoundReferences, KnowledgeRemoveMethod removeMethod)
		{
			Contract.Requires(ruleSet != null);
			Contract.Requires(getFoundReferences != null);
		}

		/// <summary>
		/// Expresses the removal mode as two out flags, one for each part that may be removed.
		/// </summary>
		private static void getRemoveMethodComponents(KnowledgeRemoveMethod removeMethod, out Boolean removeReferences, out Boolean removeKnowledge)
		{
			removeReferences = default(Boolean);
			removeKnowledge = default(Boolean);
		}

		#endregion
		#region Contract helper methods

		/// <summary>
		/// Method-group conversion: the returned delegate is bound to this rule and calls
		/// GetNestedTriggers&lt;Trigger&gt; only when invoked, so the triggers are gathered at call
		/// time.
		/// </summary>
		private static Func<IEnumerable<Trigger>> getRuleTriggers(Rule rule) => rule.GetNestedTriggers<Trigger>;

		/// <summary>
		/// Same deferred binding as getRuleTriggers, but for a meta rule.
		/// </summary>
		private static Func<IEnumerable<Trigger>> getMetaRuleTriggers(MetaRule metaRule) => metaRule.GetNestedTriggers<Trigger>;

		#endregion
	}

	[ContractClassFor(typeof(KnowledgeInsideRuleSet))]
	internal abstract class KnowledgeInsideRuleSetContract : KnowledgeInsideRuleSet
	{
		/// <summary>
		/// States that findReferences overrides need a non-null accumulator.
		/// </summary>
		protected override void findReferences(KnowledgeReferencesFound foundReferences)
		{
			Contract.Requires(foundReferences != null);
		}

		protected KnowledgeInsideRuleSetContract()
		{
		}
	}
}
