namespace Ralsavel.Shell.Inference
{
	using System;

	/// <summary>
	/// Представляет класс аргументов события, связанного с мета-продукцией.
	/// </summary>
	public sealed class MetaRuleEventArgs : EventArgs
	{
		/// <summary>
		/// Получает мета-продукцию.
		/// </summary>
		public MetaRule Rule { get; private set; }

		/// <summary>
		/// Создает экземпляр класса аргументов события, связанного с мета-продукцией.
		/// </summary>
		public MetaRuleEventArgs(MetaRule rule)
		{
			// Null rules are rejected so handlers can rely on Rule being present.
			if (rule == null)
			{
				throw new ArgumentNullException("rule");
			}

			Rule = rule;
		}
	}
}
