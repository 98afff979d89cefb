/*
 * Rule model with a priority, a trigger, and if, then, else, initialization and completion
 * statements, all published as model properties. Both GetNestedTriggers overloads and
 * findReferences use reflection over public instance properties, so a trigger or knowledge
 * property added in a derived type is picked up with no further code. verify requires the If and
 * Then statements and checks the optional ones only when they are set. getParentCollection places
 * the rule among its rule set's MetaRules.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics.Contracts;
using System.Reflection;
using Ralsavel.Core.Interfaces;
using Ralsavel.Core.Interfaces.Code;
using Ralsavel.Core.Models.MetaData;
using Ralsavel.Core.Models.Verification;
using Ralsavel.Shared.Rules;
using VerificationArguments = Ralsavel.Core.Models.Verification.VerificationArguments;

namespace Ralsavel.Core.Models.Code
{
	[Serializable]
	[ModelClass("Code", "MetaRule", NameProperty = "Name")]
	public class MetaRule : KnowledgeInsideRuleSet
	{
		private long priority;

		[ModelProperty(Name = "Priority")]
		public long Priority { get { return this.priority; } set { this.priority = value; } }

		[ModelProperty(Name = "Trigger")]
		public ITrigger Trigger { get; set; }

		[ModelProperty(Name = "IfStatement")]
		public PredicateStatement IfStatement { get; set; }

		[ModelProperty(Name = "ThenStatement")]
		public ProcedureStatement ThenStatement { get; set; }

		[ModelProperty(Name = "ElseStatement")]
		public ProcedureStatement ElseStatement { get; set; }

		[ModelProperty(Name = "InitializationStatement")]
		public ProcedureStatement InitializationStatement { get; set; }

		[ModelProperty(Name = "CompletionStatement")]
		public ProcedureStatement CompletionStatement { get; set; }

		public MetaRule() { }

		public MetaRule(string name) : this()
		{
			Contract.Requires(KnowledgeRules.NameIsValid(name));
			this.Name = name;
		}

		public IEnumerable<ITrigger> GetNestedTriggers()
		{
			Contract.Ensures(Contract.Result<IEnumerable<ITrigger>>() != null);

			List<ITrigger> result = new List<ITrigger>();

			// A property qualifies when its declared type is ITrigger or derives from it, and null
			// values are added too, so an unset Trigger contributes a null entry.
			foreach (PropertyInfo property in this.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
				if (typeof(ITrigger).IsAssignableFrom(property.PropertyType))
					result.Add((ITrigger)property.GetValue(this, null));

			return result;
		}

		public IEnumerable<T> GetNestedTriggers<T>() where T : ITrigger
		{
			Contract.Ensures(Contract.Result<IEnumerable<T>>() != null);

			List<T> result = new List<T>();

			// A property qualifies when its declared type fits T, or when it is declared as some
			// ITrigger and its current value is a T; for example, Trigger declared as ITrigger but
			// holding a T is included. Under the first test a null value is still added.
			foreach (PropertyInfo property in this.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
				if (typeof(T).IsAssignableFrom(property.PropertyType)
					|| (typeof(ITrigger).IsAssignableFrom(property.PropertyType) && property.GetValue(this, null) is T))
					result.Add((T)property.GetValue(this, null));

			return result;
		}

		protected override void verify(VerificationArguments arguments)
		{
			Contract.Assume(this.AccessProvider != null);
			// Missing If or Then fails with InvalidOperationException before any statement is
			// verified.
			if (this.IfStatement == null || this.ThenStatement == null)
			{
				throw new InvalidOperationException("If and Then statements are not defined.");
			}

			this.IfStatement.Verify(arguments);
			this.ThenStatement.Verify(arguments);

			if (this.ElseStatement != null)
				this.ElseStatement.Verify(arguments);

			if (this.InitializationStatement != null)
				this.InitializationStatement.Verify(arguments);

			if (this.CompletionStatement != null)
				this.CompletionStatement.Verify(arguments);
		}

		protected override IKnowledgeCollection<KnowledgeInsideRuleSet> getParentCollection(RuleSet ruleSet)
		{
			return ruleSet.Code.MetaRules;
		}

		protected override void findReferences(KnowledgeReferencesFound foundReferences)
		{
			// The reference list has to be empty on entry.
			Contract.Assume(foundReferences.References.Count == 0);
			// находим свойства - ссылки на знания
			ObjectPropertyCollection properties;
			Ralsavel.Reflection.TypeHelper helper;
			helper = new Ralsavel.Reflection.TypeHelper(this.GetType());
			// Loads the public instance properties whose type is Knowledge.
			properties = helper.LoadObjectPropertiesOfType<Knowledge>(BindingFlags.Public | BindingFlags.Instance);

			foreach (ObjectProperty property in properties)
			{
				string propertyName = property.Value.Name;

				Knowledge knowledge = property.GetPropertyValue(this) as Knowledge;

				// Null values and knowledge without a name are skipped, so only named knowledge is
				// recorded as a reference.
				if (knowledge == null)
					continue;

				if (knowledge.Name == null || knowledge.Name.Length == 0)
					continue;

				// Add returns the new reference entry, and the referring property's name is
				// recorded on it.
				foundReferences.References.Add(knowledge).Properties.Add(propertyName);
			}
		}
	}
}
