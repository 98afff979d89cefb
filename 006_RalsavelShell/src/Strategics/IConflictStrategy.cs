using System.Collections.Generic;
using Ralsavel.ObjectModel;
using Ralsavel.Shell.Metadata;

namespace Ralsavel.Shell.Strategics
{
	/// <summary>
	/// Определяет интерфейс для стратегии разрешения конфликтов.
	/// </summary>
	public interface IConflictStrategy : IStrategy
	{
		/// <summary>
		/// Получает компаратор, определяющий упорядоченность значений метаданных.
		/// </summary>
		MetadataComparer<Rule> RuleComparer { get; }
		/// <summary>
		/// Производит упорядочивание правил согласно стратегии.
		/// </summary>
		/// <param name="items">Последовательность правил.</param>
		void SetupRules(IEnumerable<Rule> items);
	}
}
