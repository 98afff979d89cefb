/*
 * Averages the smaller of two confidence factors with their product scaled by the global
 * full-precision factor; with a full factor of 100, factors 80 and 50 give (50 + 40) / 2 = 45.
 */
using System.Linq;

namespace Ralsavel.Shell.Strategics.Custom
{
	public sealed class IntersectionStrategy3 : IntersectionStrategy
	{
		public const string StrategyName = "Strategy3";

		public IntersectionStrategy3() : base(StrategyName) { }

		protected override ConfidenceFactor getResult(ConfidenceFactor cf1, ConfidenceFactor cf2)
		{
			ConfidenceFactorMutable cfm1 = cf1.GetMutableObject();
			ConfidenceFactorMutable cfm2 = cf2.GetMutableObject();
			ConfidenceFactorMutable fullFactor = GlobalContext.ConfidenceFactorGlobalContext.FullPrecisionFactor.GetMutableObject();

			return (ConfidenceFactor)((ConfidenceFactor.Min(cf1, cf2).GetMutableObject()
				+ (cfm1 * cfm2) / fullFactor) / 2.0);
		}
	}
}
