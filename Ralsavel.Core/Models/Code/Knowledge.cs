/*
 * A named piece of knowledge with a description and metadata. The setters reject invalid values
 * through AssertProperty, and verify repeats the same Name and Description checks, so objects
 * whose fields were filled without the setters are still reported. The two name-verification
 * helpers check reference collections against the rule set resolved from the verification
 * arguments.
 */
using System;
using Ralsavel.Core.Models.Verification;
using System.ComponentModel;
using Ralsavel.Shared.Rules;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.Models.Code
{
    [Serializable]
    public abstract class Knowledge : CodeObject, IModelContainerExtension
    {
        /// <summary>
        /// Used as the property name in assertion and verification reports, and by the ModelClass
        /// attribute on Rule, so they all refer to the same property.
        /// </summary>
        public const string NameProperty = "Name";

        // string для хранения комментариев
        private string name, description = "";
        #region Properties
        [ModelProperty(Name="Name")]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                AssertProperty(KnowledgeRules.NameIsValid(value), NameProperty);
                name = value;
            }
        }
        [ModelProperty(Name = "Description")]
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                // Null is rejected, but the field starts as an empty string, so a new object
                // already passes this check.
                AssertProperty(value != null, "Description");
                description = value;
            }
        }
        [ModelProperty(Name = "Metadata")]
        public MetadataProvider Metadata { get; set; }

        #endregion

        #region Methods
        protected override void verify(VerificationArguments arguments)
        {
            VerifyProperty(KnowledgeRules.NameIsValid(Name), NameProperty, VerificationItemType.Error, arguments);
            VerifyProperty(Description != null, "Description", VerificationItemType.Error, arguments);
        }
        /// <summary>
        /// The predicate resolves the rule set from the arguments it is given at check time. It
        /// must therefore run inside a verification rooted at a RuleSet.
        /// </summary>
        protected void VerifyVariableNames(StringReferenceCollection objectCollection, string objectCollectionName, VerificationArguments arguments)
        {
            VerifyObjectNames(objectCollection, objectCollectionName, arguments,
                "Имя переменной \"{0}\" не соответствует действительной переменной в наборе продукций.",
                (args, variableName) =>
                {
                    return GetRuleSet(args).VariableNameIsAllowed(variableName);
                });
        }
        /// <summary>
        /// Same as VerifyVariableNames, but each name is checked against the knowledge domains of
        /// the rule set.
        /// </summary>
        protected void VerifyKnowledgeDomainNames(StringReferenceCollection objectCollection, string objectCollectionName, VerificationArguments arguments)
        {
            VerifyObjectNames(objectCollection, objectCollectionName, arguments,
                "Имя предметной области \"{0}\" не соответствует действительной предметной области в наборе продукций.",
                (args, knowledgeDomainName) =>
                {
                    return GetRuleSet(args).KnowledgeDomainNameIsAllowed(knowledgeDomainName);
                });
        }
        #endregion
    }
}
