using System;
using Ralsavel.ObjectModel;
using Ralsavel.Core.Models.Definitions;

namespace Ralsavel.Core.Models.Registry
{
  /// <summary>
  /// Описывает интерфейсные(программные) классы объектов модели, используемые классами-оболочками.
  /// </summary>
	public sealed class ShellClassesRegistryItem : ObjectRegistryItem
	{
		/// <summary>
		/// Описывает интерфейсный класс окружения.
		/// </summary>
		private readonly TypeDefinition environment;

		/// <summary>
		/// Описывает программный класс-оболочку набора правил(поставщика правил).
		/// </summary>
		private readonly TypeDefinition ruleSet;

		/// <summary>
		/// Описывает программный класс-оболочку правила.
		/// </summary>
		private readonly TypeDefinition rule;

		/// <summary>
		/// Описывает программный класс-оболочку метаправила.
		/// </summary>
		private readonly TypeDefinition metaRule;

		/// <summary>
		/// Описывает программный класс-оболочку накопителя информации-триггера.
		/// </summary>
		private readonly TypeDefinition triggerKnowledge;

		/// <summary>
		/// Описывает программный класс-оболочку переменной.
		/// </summary>
		private readonly TypeDefinition variable;


		/// <summary>
		/// Возвращает описание интерфейсного класса окружения.
		/// </summary>
		public TypeDefinition Environment
		{
			get { return environment; }
		}

		/// <summary>
		/// Возвращает описание программного класса-оболочки набора правил(поставщика правил).
		/// </summary>
		public TypeDefinition RuleSet
		{
			get { return ruleSet; }
		}

		/// <summary>
		/// Возвращает описание программного класса-оболочки правила.
		/// </summary>
		public TypeDefinition Rule
		{
			get { return rule; }
		}

		/// <summary>
		/// Возвращает описание программного класса-оболочки метаправила.
		/// </summary>
		public TypeDefinition MetaRule
		{
			get { return metaRule; }
		}

		/// <summary>
		/// Возвращает описание программного класса-оболочки накопителя информации-триггера.
		/// </summary>
		public TypeDefinition TriggerKnowledge
		{
			get { return triggerKnowledge; }
		}

		/// <summary>
		/// Возвращает описание программного класса-оболочки переменной.
		/// </summary>
		public TypeDefinition Variable
		{
			get { return variable; }
		}


    /// <summary>
    /// Инициализирует новый экземпляр класса <see cref="ShellClassesRegistryItem"/> с указанными значениями.
    /// </summary>
    /// <param name="key"><see cref="RegistryKey"/>, указывающий ключ <see cref="ShellClassesRegistryItem"/> в реестре.</param>
    /// <param name="environment">Описывает интерфейсный класс окружения.</param>
    /// <param name="ruleSet">Описывает программный класс-оболочку набора правил(поставщика правил).</param>
    /// <param name="rule">Описывает программный класс-оболочку правила.</param>
    /// <param name="metaRule">Описывает программный класс-оболочку метаправила.</param>
    /// <param name="triggerKnowledge">Описывает программный класс-оболочку накопителя информации-триггера.</param>
    /// <param name="variable">Описывает программный класс-оболочку переменной.</param>
		public ShellClassesRegistryItem(
			RegistryKey key,
			TypeDefinition environment,
			TypeDefinition ruleSet,
			TypeDefinition rule,
			TypeDefinition metaRule,
			TypeDefinition triggerKnowledge,
			TypeDefinition variable)
			: base(key)
		{
			// All six descriptions are required; each is checked separately so that the exception
			// names the missing parameter.
			if (environment == null) throw new ArgumentNullException("environment");
			if (ruleSet == null) throw new ArgumentNullException("ruleSet");
			if (rule == null) throw new ArgumentNullException("rule");
			if (metaRule == null) throw new ArgumentNullException("metaRule");
			if (triggerKnowledge == null) throw new ArgumentNullException("triggerKnowledge");
			if (variable == null) throw new ArgumentNullException("variable");
			// Fields are assigned only after every check passes, so a failed constructor leaves no
			// partial instance.
			this.environment = environment;
			this.ruleSet = ruleSet;
			this.rule = rule;
			this.metaRule = metaRule;
			this.triggerKnowledge = triggerKnowledge;
			this.variable = variable;
		}
	}
}
