namespace Ralsavel.Core.Models.Registry
{
    using System;
    using System.Collections.Generic;
    using Ralsavel.Core.Models.Definitions;

    /// <summary>
    /// Represents a builder of the <see cref="ShellClassesRegistryItem"/>.
    /// </summary>
    public class ShellClassesRegistryItemBuilder
    {
        /// <summary>
        /// Ralsavel shell namespace.
        /// </summary>
        private static readonly IEnumerable<string> ralsavelShellNamespace = new[]
        {
            "Ralsavel", 
            "Shell"
        };

        /// <summary>
        /// Default environment type definition.
        /// </summary>
        private static readonly TypeDefinition defaultEnvironment = TypeDefinition.Create(
            "ShellEnvironment", ralsavelShellNamespace);

        /// <summary>
        /// Default rule set type definition.
        /// </summary>
        private static readonly TypeDefinition defaultRuleSet = TypeDefinition.Create(
            "RuleSet", ralsavelShellNamespace);

        /// <summary>
        /// Default rule type definition.
        /// </summary>
        private static readonly TypeDefinition defaultRule = TypeDefinition.Create(
            "Rule", ralsavelShellNamespace);

        /// <summary>
        /// Default metarule type definition.
        /// </summary>
        private static readonly TypeDefinition defaultMetaRule = TypeDefinition.Create(
            "MetaRule", ralsavelShellNamespace);

        /// <summary>
        /// Default trigger knowledge type definition.
        /// </summary>
        private static readonly TypeDefinition defaultTriggerKnowledge = TypeDefinition.Create(
            "TriggerKnowledge", ralsavelShellNamespace);

        /// <summary>
        /// Default variable type definition.
        /// </summary>
        private static readonly TypeDefinition defaultVariable = TypeDefinition.Create(
            "Variable", ralsavelShellNamespace);

        /// <summary>
        /// Represents an environment definition.
        /// </summary>
        private TypeDefinition environment;

        /// <summary>
        /// Represents a ruleset definition.
        /// </summary>
        private TypeDefinition ruleSet;

        /// <summary>
        /// Represents a rule definition.
        /// </summary>
        private TypeDefinition rule;

        /// <summary>
        /// Represents a metarule definition.
        /// </summary>
        private TypeDefinition metaRule;

        /// <summary>
        /// Represents a triggered knowledge definition.
        /// </summary>
        private TypeDefinition triggerKnowledge;

        /// <summary>
        /// Represents a variable definition.
        /// </summary>
        private TypeDefinition variable;

        /// <summary>
        /// Gets or sets an environment definition.
        /// </summary>
        public TypeDefinition Environment
        {
            get
            {
                return this.environment;
            }

            set
            {
                // All setters store null as is, and nothing is validated until Build. Setting a
                // property back to null restores its default.
                this.environment = value;
            }
        }

        /// <summary>
        /// Gets or sets a ruleset definition.
        /// </summary>
        public TypeDefinition RuleSet
        {
            get
            {
                return this.ruleSet;
            }

            set
            {
                this.ruleSet = value;
            }
        }

        /// <summary>
        /// Gets or sets a rule definition.
        /// </summary>
        public TypeDefinition Rule
        {
            get
            {
                return this.rule;
            }

            set
            {
                this.rule = value;
            }
        }

        /// <summary>
        /// Gets or sets a metarule definition.
        /// </summary>
        public TypeDefinition MetaRule
        {
            get
            {
                return this.metaRule;
            }

            set
            {
                this.metaRule = value;
            }
        }

        /// <summary>
        /// Gets or sets a triggered knowledge definition.
        /// </summary>
        public TypeDefinition TriggerKnowledge
        {
            get
            {
                return this.triggerKnowledge;
            }

            set
            {
                this.triggerKnowledge = value;
            }
        }

        /// <summary>
        /// Gets or sets a variable definition.
        /// </summary>
        public TypeDefinition Variable
        {
            get
            {
                return this.variable;
            }

            set
            {
                this.variable = value;
            }
        }

        /// <summary>
        /// Builds a <see cref="ShellClassesRegistryItem"/>.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>The builder result.</returns>
        public ShellClassesRegistryItem Build(ObjectModel.RegistryKey key)
        {
            // Each definition left null falls back to a static default built from the type name
            // and the namespace segments "Ralsavel" and "Shell". For example, an unset Environment
            // yields ShellEnvironment in that namespace. The same default instances are shared by
            // every item any builder produces. Build does not change the builder, so it can be
            // called repeatedly with different keys.
            TypeDefinition environmentDefinition = this.environment ?? defaultEnvironment;
            TypeDefinition ruleSetDefinition = this.ruleSet ?? defaultRuleSet;
            TypeDefinition ruleDefinition = this.rule ?? defaultRule;
            TypeDefinition metaRuleDefinition = this.metaRule ?? defaultMetaRule;
            TypeDefinition triggerKnowledgeDefinition = this.triggerKnowledge ?? defaultTriggerKnowledge;
            TypeDefinition variableDefinition = this.variable ?? defaultVariable;

            // The arguments must follow the constructor's order: environment, rule set, rule,
            // metarule, trigger knowledge, variable. All six have the same type, so a swapped pair
            // would still compile and silently mix up the definitions.
            return new ShellClassesRegistryItem(
                key,
                environmentDefinition,
                ruleSetDefinition,
                ruleDefinition,
                metaRuleDefinition,
                triggerKnowledgeDefinition,
                variableDefinition);
        }
    }
}
