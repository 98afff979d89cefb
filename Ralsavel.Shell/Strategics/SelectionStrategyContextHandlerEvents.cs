using System;

namespace Ralsavel.Shell.Strategics
{
	/// <summary>
	/// Срабатывающие события обработчика <see cref="SelectionStrategyContextHandler"/>.
	/// </summary>
	[Flags]
	public enum SelectionStrategyContextHandlerEvents
	{
		/// <summary>
		/// Никакие события не срабатывают.
		/// </summary>
		None = 0,
		/// <summary>
		/// При выборе стратегии срабатывает событие
		/// <see cref="Strategics.SelectionStrategyContext.StrategySelected"/>.
		/// </summary>
		StrategySelected = 0x1
	}
}
