namespace Ralsavel.Core.Models.Code
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.Contracts;

    /// <summary>
    /// Represents the method contracts for the <see cref="KnowledgeInsideRuleSet"/> class.
    /// </summary>
    [ContractClassFor(typeof(KnowledgeInsideRuleSet))]
    [SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Reviewed. Suppression is OK here.")]
    internal abstract class KnowledgeInsideRuleSetContract : KnowledgeInsideRuleSet
    {
        /// <summary>
        /// Находит ссылки для объекта.
        /// </summary>
        /// <param name="foundReferences">Ссылки, найденные для объекта.</param>
        protected override void findReferences(KnowledgeReferencesFound foundReferences)
        {
            // The members of a contract class only carry contracts and are not meant to run, so
            // the body throws instead of producing a result.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Производит получение родительской коллекции текущей сущности.
        /// </summary>
        /// <param name="ruleSet">Набор продукций, в котором объект должен 
        /// либо обнаружить себя в качестве сущности, либо, в случае, если 
        /// сам объект не является сущностью, то получить коллекцию, в 
        /// которой заключен данный объект.</param>
        /// <returns>Либо коллекция, в которой заключен данный объект; либо 
        /// та коллекция, в которой обнаружена данная сущность.</returns>
        protected override IKnowledgeCollection<KnowledgeInsideRuleSet> getParentCollection(RuleSet ruleSet)
        {
            // Every override of getParentCollection inherits this precondition: callers must pass
            // a non-null rule set.
            Contract.Requires(ruleSet != null);
            
            // The throw only lets the method compile without a return value once the contract has
            // been declared.
            throw new NotSupportedException();
        }
    }
}
