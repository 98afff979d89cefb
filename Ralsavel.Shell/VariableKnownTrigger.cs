using System;
using System.Linq;

namespace Ralsavel.Shell
{
    /// <summary>
    /// Триггер, возвращающий  значение, показывающее, известна ли переменная
    /// с указанным именем.
    /// </summary>
    public sealed class VariableKnownTrigger : NamedTrigger
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса с указанными параметрами.
        /// </summary>
        /// <param name="variableName">Имя переменной.</param>
        public VariableKnownTrigger(string variableName, bool expectedResult = true)
            : base(variableName, "variableName", expectedResult)
        {
        }
        /// <summary>
        ///  Возвращает значение, определяющее, возбуждается ли триггер,
        /// при указанных условиях.
        /// </summary>
        protected override bool getResult(ShellEnvironment environment)
        {
            // Reports whether the variable is known in the rule set, not whether it exists; a
            // declared but unset variable gives false.
            return environment.RuleSet.IsKnown(this.Name);
        }
        /// <summary>
        /// Проверяет корректность триггера в указанной среде.
        /// </summary>
        /// <param name="environment">Среда вывода.</param>
        protected override void validate(ShellEnvironment environment)
        {
            // Base validation runs first, so its errors come before the unknown-variable check.
            base.validate(environment);
            // Existence is checked against the rule set's declared variables by name.
            if (!environment.RuleSet.Variables.Contains(Name))
            {
                throw new RalsavelShellException("UnknownTriggerVariable", String.Format("Объявлен триггер, связанный с неизвестной переменной \"{0}\".", Name));
            }
        }
        /// <summary>
        /// Возвращает строку, представляющую текущий объект.
        /// </summary>
        public override string ToString()
        {
            return String.Format("IsKnown(\"{0}\")", Name);
        }
    }
}
