using System;

namespace Ralsavel.Shell.Strategics
{
	/// <summary>
	/// Срабатывающие события подключенного обработчика <see cref="ConfidenceStrategyContext"/>.
	/// </summary>
	[Flags]
	public enum ConfidenceStrategyContextHandlerEvents
	{
		/// <summary>
		/// Никакие события не срабатывают.
		/// </summary>
		None = 0,
		/// <summary>
		/// При выборе стратегии может срабатывать событие класса
		/// <see cref="Strategics.ConfidenceStrategyContext.StrategySelected"/>.
		/// </summary>
		StrategySelected = 0x1
	}
}
