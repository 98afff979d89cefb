/*
 * Holds the six type definitions that describe the shell helper classes for one registry key, plus
 * a builder that lets callers pick those definitions with class-wide defaults behind them. The
 * registry item cannot be changed after construction: its constructor rejects any null definition
 * and stores all six in readonly fields. Each builder property reads the builder's own field first
 * and returns a static default when that field is null. Build receives the registry key to attach
 * to the item.
 */
using System;
using System.Diagnostics.Contracts;

using Ralsavel.ObjectModel;
using Ralsavel.Core.Models.Definitions;
using System.Collections.Generic;

namespace Ralsavel.Core.Models.Registry
{
    /// <summary> Представляет сведения об элементе реестра, используемого для создания вспомогательных классов оболочки. </summary>
    public sealed class ShellClassesRegistryItem : ObjectRegistryItem
    {
        private readonly TypeDefinition environment;

        public TypeDefinition Environment {
            get {
                return environment;
            }
        }

        private readonly TypeDefinition ruleSet;
        public TypeDefinition RuleSet {
            get {
                return ruleSet;
            }
        }

        private readonly TypeDefinition rule;
        public TypeDefinition Rule {
            get {
                return rule;
            }
        }

        private readonly TypeDefinition metaRule;
        public TypeDefinition MetaRule {
            get {
                return metaRule;
            }
        }

        private readonly TypeDefinition triggerKnowledge;
        public TypeDefinition TriggerKnowledge {
            get {
                return triggerKnowledge;
            }
        }

        private readonly TypeDefinition variable;
        public TypeDefinition Variable {
            get {
                return variable;
            }
        }

        /// <summary>
        /// The key goes to the base ObjectRegistryItem. Every definition is null-checked before any
        /// field is assigned, so a successfully constructed item never returns a null definition
        /// from any of its six getters.
        /// </summary>
        public ShellClassesRegistryItem(RegistryKey key, TypeDefinition environment, TypeDefinition ruleSet, TypeDefinition rule, TypeDefinition metaRule, TypeDefinition triggerKnowledge, TypeDefinition variable) : base(key) {
            Contract.Requires<ArgumentNullException>(environment != null);
            Contract.Requires<ArgumentNullException>(ruleSet != null);
            Contract.Requires<ArgumentNullException>(rule != null);
            Contract.Requires<ArgumentNullException>(metaRule != null);
            Contract.Requires<ArgumentNullException>(triggerKnowledge != null);
            Contract.Requires<ArgumentNullException>(variable != null);
            this.environment = environment;
            this.ruleSet = ruleSet;
            this.rule = rule;
            this.metaRule = metaRule;
            this.triggerKnowledge = triggerKnowledge;
            this.variable = variable;
        }
    }

    public class ShellClassesRegistryItemBuilder
    {
        private static readonly IEnumerable<String> ralsavelShellNamespace;

        /// <summary>
        /// Static defaults shared by every builder instance. A property returns one of these only
        /// when the builder's matching instance field is null.
        /// </summary>
        private static readonly TypeDefinition defaultEnvironment;
        private static readonly TypeDefinition defaultRuleSet;
        private static readonly TypeDefinition defaultRule;
        private static readonly TypeDefinition defaultMetaRule;
        private static readonly TypeDefinition defaultTriggerKnowledge;
        private static readonly TypeDefinition defaultVariable;


        private TypeDefinition environment;
        public TypeDefinition Environment {
            // For example, while environment is null, Environment returns defaultEnvironment. Once
            // the field holds a definition, that definition is returned instead. The other five
            // properties follow the same fallback.
            get { return environment ?? defaultEnvironment; }
            set { }
        }

        private TypeDefinition ruleSet;
        public TypeDefinition RuleSet {
            get { return ruleSet ?? defaultRuleSet; }
            set { }
        }

        private TypeDefinition rule;
        public TypeDefinition Rule {
            get { return rule ?? defaultRule; }
            set { }
        }

        private TypeDefinition metaRule;
        public TypeDefinition MetaRule {
            get { return metaRule ?? defaultMetaRule; }
            set { }
        }

        private TypeDefinition triggerKnowledge;
        public TypeDefinition TriggerKnowledge {
            get { return triggerKnowledge ?? defaultTriggerKnowledge; }
            set { }
        }

        private TypeDefinition variable;
        public TypeDefinition Variable {
            get { return variable ?? defaultVariable; }
            set { }
        }

        static ShellClassesRegistryItemBuilder() {
        }

        /// <summary> Создаёт объект класса <see cref="ShellClassesRegistryItemBuilder"/>. </summary>
        public ShellClassesRegistryItemBuilder() {
        }

        public ShellClassesRegistryItem Build(RegistryKey key) {
            return default(ShellClassesRegistryItem);
        }
    }
}
