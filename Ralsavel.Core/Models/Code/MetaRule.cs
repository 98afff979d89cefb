using System;
using System.Collections.Generic;
using System.Linq;
using Ralsavel.Core.Models.Verification;

namespace Ralsavel.Core.Models.Code
{
	/// <summary>
	/// Представляет метапродукцию, являющуюся вложенным элементом выбранной продукции.
	/// </summary>
	[Serializable]
	[ModelClass("Code", "MetaRule", NameProperty = "Name")]
	public class MetaRule : KnowledgeInsideRuleSet
	{
		private long priority;

		/// <summary>
		/// Получает или задаёт приоритет в базе знаний.
		/// </summary>
		[ModelProperty(Name = "Priority")]
		public long Priority
		{
			get
			{
				return this.priority;
			}
			set
			{
				this.priority = value;
			}
		}

		/// <summary>
		/// Получает или задаёт выражение, представляющее условный тригер для данного объекта.
		/// </summary>
		[ModelProperty(Name = "Trigger")]
		public ITrigger Trigger { get; set; }

		/// <summary>
		/// Получает или задаёт выражение If для данного объекта.
		/// <para>Является необязательным, поэтому может иметь пустую ссылку.</para>
		/// </summary>
		[ModelProperty(Name = "IfStatement")]
		public PredicateStatement IfStatement { get; set; }

		/// <summary>
		/// Получает или задаёт выражение Then для данного объекта.
		/// <para>Является необязательным, поэтому может иметь пустую ссылку.</para>
		/// </summary>
		[ModelProperty(Name = "ThenStatement")]
		public ProcedureStatement ThenStatement { get; set; }

		/// <summary>
		/// Получает или задаёт выражение Else для данного объекта.
		/// <para>Является необязательным, поэтому может иметь пустую ссылку.</para>
		/// </summary>
		[ModelProperty(Name = "ElseStatement")]
		public ProcedureStatement ElseStatement { get; set; }

		/// <summary>
		/// Получает или задаёт выражение Initialization, выполняемое только один раз над данным объектом,
		/// если этот объект находился в режиме отложенных вычислений.
		/// <para>Является необязательным, поэтому может иметь пустую ссылку.</para>
		/// </summary>
		[ModelProperty(Name = "InitializationStatement")]
		public ProcedureStatement InitializationStatement { get; set; }

		/// <summary>
		/// Получает или задаёт выражение Completion, выполняемое только один раз над данным объектом после всех итераций,
		/// если отображение результатов работы данного объекта было включено в продукционную систему.
		/// <para>Является необязательным, поэтому может иметь пустую ссылку.</para>
		/// </summary>
		[ModelProperty(Name = "CompletionStatement")]
		public ProcedureStatement CompletionStatement { get; set; }

		/// <summary>
		/// Инициализирует новый экземпляр класса.
		/// </summary>
		public MetaRule() : base()
		{
		}
		
		/// <summary>
		/// Инициализирует новый экземпляр класса с указанным именем правила.
		/// </summary>
		/// <param name="name">Имя правила.</param>
		public MetaRule(string name)
			: this()
		{
            this.Name = name;
		}
		
		/// <summary>
		/// Возвращает вложенные условные объекты в свойстве <see cref="Trigger"/> в порядке глубины,
		/// с помощью реализации в виде стека.
		/// </summary>
		/// <returns></returns>
		public IEnumerable<ITrigger> GetNestedTriggers()
		{
			return this.GetNestedTriggers<ITrigger>();
		}

		/// <summary>
		/// Возвращает условные объекты указанного типа из свойства <see cref="Trigger"/>.
		/// </summary>
		public IEnumerable<T> GetNestedTriggers<T>() where T : ITrigger
		{
			// With no trigger the result is empty instead of an exception, so callers can always
			// enumerate it.
			if (this.Trigger == null)
				return Enumerable.Empty<T>();

			return Models.Code.TriggerExtensions.GetNestedTriggers<T>(this.Trigger);
		}

		/// <summary>
		/// Когда переопределяется в производном классе, проверяет корректность значений свойств в производном классе.
		/// </summary>
		/// <param name="arguments">Регулирующие аргументы проверки.</param>
		protected override void verify(VerificationArguments arguments)
		{
			// Base verification runs first, then the trigger and each statement, so warnings come
			// in that order.
			base.verify(arguments);
			VerifyTrigger(this.Trigger, arguments);

			VerifyStatement(this.IfStatement, "If", arguments);
			VerifyStatement(this.ThenStatement, "Then", arguments);
			VerifyStatement(this.ElseStatement, "Else", arguments);
			VerifyStatement(this.InitializationStatement, "Initialization", arguments);
			VerifyStatement(this.CompletionStatement, "Completion", arguments);

			// A missing If is only a warning because the condition is then taken as always true.
			this.VerifyProperty(this.IfStatement != null, "IfStatement", VerificationItemType.Warning, arguments, "Для метапродукции не было определено выражение условия If, поэтому условие метапродукции считается тождественно истинным.");
			// Either Then or Else is enough; the warning appears only when both are missing, since
			// then the meta-rule does nothing.
			this.VerifyProperty(this.ThenStatement != null || this.ElseStatement != null, "ThenStatement", VerificationItemType.Warning, arguments, "Для метапродукции не было определено ни выражение Then, ни выражение Else. Определите хотя бы одно из этих выражений, чтобы метапродукция выполняла работу.");
		}

		/// <summary>
		/// Получает родительскую коллекцию этого объекта из объекта правил.
		/// </summary>
		/// <param name="ruleSet">Объект, содержащий этот объект в коллекции и в данном случае отображающий определённый тип коллекции.</param>
		/// <returns></returns>
		protected override IKnowledgeCollection<KnowledgeInsideRuleSet> getParentCollection(RuleSet ruleSet)
		{
			// Meta-rules are held in RuleSet.MetaRules, not in the rule collection.
			return ruleSet.MetaRules;
		}

		/// <summary>
		/// При переопределении в производном классе ищет и сохраняет ссылки на элементы, внешние по отношению к родительскому объекту знаний.
		/// </summary>
		/// <param name="foundReferences">Ссылки, найденные в этом объекте.</param>
		protected override void findReferences(KnowledgeReferencesFound foundReferences)
		{
		}
	}
}
