namespace Ralsavel.Shell.Strategics
{
	using System;
	using System.Collections.Generic;
	
	/// <summary>
	/// Объект, представляющий результаты выбора.
	/// </summary>
	public sealed class SelectionStrategyResult
	{
		/// <summary>
		/// Получает состояние, в котором было указано, была ли выполнена хотя бы одна продукция.
		/// </summary>
		public Boolean IsSuccess { get; private set; }
		
		/// <summary>
		/// Получает коллекцию выполненных продукций.
		/// </summary>
		public RuleExecutionCollection ExecutedRules { get; private set; }

		/// <summary>
		/// Создает экземпляр класса SelectionStrategyResult - результатов работы специального алгоритма выбора продукций.
		/// </summary>
		public SelectionStrategyResult(IEnumerable<RuleExecutionItem> executedRules = null, Boolean isSuccess = false)
		{
			// The executed rules are stored in a new collection built from the given sequence;
			// null means an empty collection.
			ExecutedRules = new RuleExecutionCollection(executedRules, true);

			// Success cannot be claimed with no executed rules.
			if (isSuccess && ExecutedRules.Count == 0)
			{
				throw new ArgumentException("Невозможно утвердить успешное выполнение стратегии выбора продукций, когда ни одной продукции исполнено не было.", "isSuccess");
			}

			IsSuccess = isSuccess;
		}
	}
}
