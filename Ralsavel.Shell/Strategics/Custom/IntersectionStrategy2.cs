/*
 * Combines two confidence factors as their product divided by the global full-precision factor,
 * which keeps the result on that scale; with a full factor of 100, factors 80 and 50 give 40.
 */
namespace Ralsavel.Shell.Strategics.Custom
{
	public sealed class IntersectionStrategy2 : IntersectionStrategy
	{
		public const string StrategyName = "Strategy2";

		public IntersectionStrategy2() : base(StrategyName) { }

		protected override ConfidenceFactor getResult(ConfidenceFactor cf1, ConfidenceFactor cf2)
		{
			ConfidenceFactorMutable cfm1 = cf1.GetMutableObject();
			ConfidenceFactorMutable cfm2 = cf2.GetMutableObject();
			ConfidenceFactorMutable fullFactor = GlobalContext.ConfidenceFactorGlobalContext.FullPrecisionFactor.GetMutableObject();

			return (ConfidenceFactor)((cfm1 * cfm2) / fullFactor);
		}
	}
}
