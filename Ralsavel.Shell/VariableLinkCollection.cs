/*
 * Keeps a collection of variable names and checks that each one is declared among the variables of
 * the environment's rule set, failing on the first undeclared name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Ralsavel.ObjectModel;

namespace Ralsavel.Shell
{
    /// <summary>
    /// Представляет коллекцию имён переменных, участвующих в контексте.
    /// </summary>
    public sealed class VariableLinkCollection : ObjectCollection<string>
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса, заполненный элементами из указанной коллекции.
        /// </summary>
        public VariableLinkCollection(IEnumerable<string> items = null)
            : base(items, true)
        {
        }
        internal void Check(ShellEnvironment environment)
        {
            if (ReferenceEquals(environment, null))
            {
                throw new ArgumentNullException("environment");
            }
            RuleSet ruleSet = environment.RuleSet;
            // With no rule set there is nothing to match against, so the check passes silently
            // instead of throwing.
            if (ruleSet != null)
            {
                VariableCollection variables = ruleSet.Variables;
                foreach (string variableName in this)
                {
                // An empty collection never reaches this test, so it always passes.
                if (!variables.Contains(variableName))
                    {
                        throw new RalsavelShellException("InvalidVariableLink", String.Format("Переменная с именем \"{0}\" не найдена в списке переменных набора продукций.", variableName));
                    }
                }
            }
        }
    }
}
