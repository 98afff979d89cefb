using Ralsavel.ObjectModel;

namespace Ralsavel.Shell.GlobalContext
{
	/// <summary>
	/// Глобальный (для потока) контекст фактора уверенности полной точности.
	/// </summary>
	internal sealed class ConfidenceFactorGlobalContext : GlobalThreadSafeContext<ConfidenceFactorGlobalValue, ConfidenceFactorGlobalContext>
	{
		private ConfidenceFactorGlobalContext()
			: base("Глобальный контекст фактора уверенности полной точности не задан.")
		{
		}

		/// <summary>
		/// Фактор уверенности полной точности текущего контекста.
		/// </summary>
		public static ConfidenceFactor FullPrecisionFactor
		{
			get { return CurrentContext.Value; }
		}
	}
}
