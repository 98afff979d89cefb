using System;
using System.Diagnostics.CodeAnalysis;

namespace Ralsavel.Core.Models.Code
{
	/// <summary>
	/// Определяет данные о <see cref="Knowledge"/>, которые появляются при отсутствующем <see cref="Knowledge"/>,
	/// вызвавшими это появление.
	/// </summary>
	[Serializable]
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public sealed class KnowledgeReferencesFoundModelData : ICloneable
	{
		#region Поля.

		#region Knowledge.

		/// <summary>
		/// Хранит значение свойства <see cref="Knowledge"/>.
		/// </summary>
		private readonly KnowledgeInsideRuleSet knowledge;

		#endregion

		#region RuleSet.

		/// <summary>
		/// Хранит значение свойства <see cref="RuleSet"/>.
		/// </summary>
		private readonly RuleSet ruleSet;

		#endregion

		#endregion

		#region Свойства.

		/// <summary>
		/// Определяет <see cref="Knowledge"/>, вызвавшее данные.
		/// </summary>
		/// <value><see cref="Knowledge"/>, вызвавшее данные.</value>
		public KnowledgeInsideRuleSet Knowledge { get { return knowledge; } }

		/// <summary>
		/// Определяет <see cref="Ralsavel.Core.Models.Code.RuleSet"/>, в котором удалось найти
		/// <see cref="Knowledge"/>.
		/// </summary>
		/// <value><see cref="Ralsavel.Core.Models.Code.RuleSet"/>, в котором удалось найти <see cref="Knowledge"/>.
		/// </value>
		public RuleSet RuleSet { get { return ruleSet; } }

		#endregion

		#region Методы.

		/// <summary>
		/// Создает новый экземпляр класса <see cref="KnowledgeReferencesFoundModelData"/>
		/// по образу и подобию текущего экземпляра.
		/// </summary>
		/// <returns>Новый экземпляр класса, который представляет клон образца текущего экземпляра.</returns>
		public KnowledgeReferencesFoundModelData Clone()
		{
			// A shallow copy: the clone shares the same knowledge and rule set instances.
			return new KnowledgeReferencesFoundModelData(knowledge, ruleSet);
		}

		/// <summary>
		/// Создает новый объект, который является копией текущего экземпляра.
		/// </summary>
		/// <returns>Новый объект, который является копией этого экземпляра.</returns>
		object ICloneable.Clone() { return Clone(); }

		#endregion

		#region Конструкторы.

		/// <summary>
		/// Создает экземпляр <see cref="KnowledgeReferencesFoundModelData"/>.
		/// </summary>
		/// <param name="knowledge">Init. <see cref="Knowledge"/>.</param>		
		/// <param name="ruleSet">Init. <see cref="RuleSet"/>.</param>
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		internal KnowledgeReferencesFoundModelData(KnowledgeInsideRuleSet knowledge, RuleSet ruleSet)
		{
			// Neither argument is checked, so both properties can be null.
			this.knowledge = knowledge;
			this.ruleSet = ruleSet;
		}

		#endregion
	}
}
