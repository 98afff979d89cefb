using System;
using System.Linq;


namespace Ralsavel.Shell
{
	/// <summary>
	/// Представляет триггер, имя которого должно существовать в текущем списке предметных областей среды оболочки.
	/// </summary>
	[Serializable]
	public sealed class KnowledgeDomainTrigger : NamedTrigger
	{
		/// <summary>
		/// Инициализирует новый экземпляр класса KnowledgeDomainTrigger по указанным параметрам.
		/// </summary>
		/// <param name="knowledgeDomainName">Имя предметной области.</param>
		/// <param name="expectedResult">Логический результат условия, который необходимо учитывать.</param>
		/// <exception cref="RalsavelShellException">Длина строки пуста или состоит из одних разделителей, либо
		///   содержит недопустимые символы.</exception>
		public KnowledgeDomainTrigger(string knowledgeDomainName, bool expectedResult = true)
			: base(knowledgeDomainName, "knowledgeDomainName", expectedResult)
		{
		}

		/// <summary>
		/// The trigger is true while the named domain is among the environment's current domains.
		/// </summary>
		protected override bool getResult(ShellEnvironment environment)
		{
			return environment.CurrentKnowledgeDomains.Contains(Name);
		}

		/// <summary>
		/// The name must be declared in the rule set's domains. Otherwise validation fails with
		/// UnknownTriggerKnowledgeDomain.
		/// </summary>
		protected override void validate(ShellEnvironment environment)
		{
			base.validate(environment);

			if (!environment.RuleSet.KnowledgeDomains.Contains(Name))
				throw new RalsavelShellException("UnknownTriggerKnowledgeDomain", string.Format(
					"Объявлен триггер, связанный с неизвестной предметной областью \"{0}\".", Name));
		}

		public override string ToString()
		{
			// This prints KnowledgeDomain=="name" when the trigger expects true, and
			// KnowledgeDomain!="name" when it expects false.
			return string.Format("KnowledgeDomain{0}=\"{1}\"", (ExpectedResult ? "=" : "!"), Name);
		}
	}
}
