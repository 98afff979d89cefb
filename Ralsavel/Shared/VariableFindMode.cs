namespace Ralsavel.Shared
{
	/// <summary>
	/// Определяет режим поиска переменных.
	/// </summary>
	public enum VariableFindMode
	{
		/// <summary>
		/// По умолчанию, одинаково относится к правилам и внешним фактам.
		/// </summary>
		Default,
		/// <summary>
		/// Будет искать в правилах первым.
		/// </summary>
		RulesFirst,
		/// <summary>
		/// Будет искать во внешней области первым.
		/// </summary>
		FindFirst,
		/// <summary>
		/// Поиск значения разрешен сразу, как только переменная понадобилась.
		/// </summary>
		FindAllowed,
		/// <summary>
		/// Поиск значения выполняется после того, как применимые продукции исчерпаны.
		/// </summary>
		FindAfterFinishedRules
	}
}
