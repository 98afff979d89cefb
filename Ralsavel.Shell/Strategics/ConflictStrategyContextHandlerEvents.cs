using System;

namespace Ralsavel.Shell.Strategics
{
	/// <summary>
	/// Срабатывающие события обработчика <see cref="ConflictStrategyContext"/>.
	/// </summary>
	[Flags]
	public enum ConflictStrategyContextHandlerEvents
	{
		/// <summary>
		/// Никакие события не срабатывают.
		/// </summary>
		None = 0,
		/// <summary>
		/// При выборе стратегии срабатывает событие
		/// <see cref="Strategics.ConflictStrategyContext.StrategySelected"/>.
		/// </summary>
		StrategySelected = 0x1
	}
}
