using System;
using Ralsavel.ObjectModel;

using Ralsavel.Core.Models.Verification;

namespace Ralsavel.Core.Models.Code
{
    /// <summary>
    /// Представляет знание, которое активизируется при срабатывании триггера.
    /// </summary>
    [Serializable]
    [ModelClass("Code", "TriggerKnowledge", NameProperty = "Name")]
    public sealed class TriggerKnowledge : KnowledgeInsideRuleSet
    {
        /// <summary>
        /// Получает выражение, которое должно быть выполнено для успешного срабатывания пользовательского триггера (Response).
        /// </summary>
        [ModelProperty(Name = "ResponseStatement")]
        public PredicateStatement ResponseStatement { get; set; }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="TriggerKnowledge"/>.
        /// </summary>
        public TriggerKnowledge()
            : base()
        {

        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="TriggerKnowledge"/> с заданным именем.
        /// </summary>
        public TriggerKnowledge(string name)
            : this()
        {
            // The name is set after the parameterless base setup has run.
            Name = name;
        }

        protected override void verify(VerificationArguments arguments)
        {
            // Base checks run first so their findings come before this class's own.
            base.verify(arguments);

            // A missing Response statement is reported only as a warning, not an error.
            VerifyProperty(ResponseStatement != null, "ResponseStatement", VerificationItemType.Warning, arguments, "Для успешного срабатывания пользовательского триггера должно быть задано выражение Response.");
        }

        protected override IKnowledgeCollection<KnowledgeInsideRuleSet> getParentCollection(RuleSet ruleSet)
        {
            // Trigger knowledge is stored in the rule set's CustomTriggers collection.
            return ruleSet.CustomTriggers;
        }

        protected override void findReferences(KnowledgeReferencesFound foundReferences)
        {
            RuleSet ruleSet = foundReferences.RuleSet;

            // References are searched under the CustomTrigger trigger type only.
            FindTriggerReferences(TriggerType.CustomTrigger, ruleSet, foundReferences);
        }
    }
}
