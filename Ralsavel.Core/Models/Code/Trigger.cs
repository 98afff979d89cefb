/*
 * Model trigger whose verification depends on Type. For custom-trigger, knowledge-domain and
 * variable-known types, TargetName must be a non-empty string that names an existing item in the
 * rule set's matching collection. For Default, TargetName must be null, and any other type is not
 * checked. ExpectedResult is not marked as a model property, unlike Type and TargetName.
 */
using System;
using Ralsavel.Core.Models.Registry;
using Ralsavel.Core.Models.Verification;
using Ralsavel.Core.SourceCode;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.Models.Code
{
	[Serializable]
	[ModelClass("Code", "Trigger", NameProperty = "Type")]
	public sealed class Trigger : CodeObject, ITrigger
	{
		public const string NameProperty = "Type";

		#region Verification

		/// <summary>
		/// An empty or invalid TargetName produces one error, and the existence lookup runs only
		/// when the name is valid. A missing name therefore never yields a second "not found"
		/// error.
		/// </summary>
		private void assertTriggerTargetExists(string targetObjectName, string targetNameDescription, Func<RuleSet, string, bool> assertCondition, VerificationArguments arguments)
		{
			var ruleSet = GetRuleSet(arguments);
			var propertyIsNotNullOrEmpty = ModelRules.PropertyIsValidNotEmptyString(TargetName);

			VerifyProperty(
				propertyIsNotNullOrEmpty,
				"TargetName",
				VerificationItemType.Error,
				arguments,
				string.Format("Триггер, имеющий тип \"{0}\", должен определять свойство TargetName, представляющее {1}.", Type.ToString(), targetNameDescription));

			if (propertyIsNotNullOrEmpty)
			{
				// assertCondition selects which rule set collection is searched, so one helper
				// serves all three target kinds.
				VerifyProperty(
					assertCondition(ruleSet, TargetName),
					"TargetName",
					VerificationItemType.Error,
					arguments,
					string.Format("{0} \"{1}\" отсутствует в наборе продукций.", targetObjectName, TargetName));
			}
		}

		private void assertTargetNameIsNull(VerificationArguments arguments)
		{
			VerifyProperty(
				TargetName == null,
				"TargetName",
				VerificationItemType.Error,
				arguments,
				string.Format("Триггер, имеющий тип \"{0}\", должен определять свойство TargetName, установленное в null.", Type.ToString()));
		}

		#endregion

		[ModelProperty(Name = "Type")]
		public TriggerType Type { get; set; }

		[ModelProperty(Name = "TargetName")]
		public string TargetName { get; set; }

		public bool ExpectedResult { get; set; }

		///<inheritdoc/>
		public Trigger() { }

		protected override void verify(VerificationArguments arguments)
		{
			// Each target-bearing type passes a display label, a description for the message, and
			// a lookup into its own rule set collection.
			switch (Type)
			{
				case TriggerType.CustomTrigger:
					assertTriggerTargetExists("Пользовательский триггер", "имя пользовательского триггера",
						(ruleSet, targetName) => { return ruleSet.CustomTriggers.ContainsName(targetName); }, arguments);
					break;
				case TriggerType.KnowledgeDomain:
					assertTriggerTargetExists("Предметная область", "имя предметной области",
						(ruleSet, targetName) => { return ruleSet.KnowledgeDomains.ContainsName(targetName); }, arguments);
					break;
				case TriggerType.VariableKnown:
					assertTriggerTargetExists("Переменная", "имя переменной",
						(ruleSet, targetName) => { return ruleSet.Variables.ContainsName(targetName); }, arguments);
					break;
				case TriggerType.Default:
					assertTargetNameIsNull(arguments);
					break;
				// Values without a case get no TargetName verification at all.
				default: break;
			}
		}
	}
}
