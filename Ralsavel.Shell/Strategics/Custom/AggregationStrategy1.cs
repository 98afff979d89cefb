/*
 * Aggregation strategy registered under StrategyName that combines two confidence factors by
 * returning ConfidenceFactor.Max of them.
 */
namespace Ralsavel.Shell.Strategics.Custom
{
    public sealed class AggregationStrategy1 : AggregationStrategy
    {
        public const string StrategyName = "Strategy1";

        public AggregationStrategy1()
            : base(StrategyName)
        {
        }

        protected override ConfidenceFactor getResult(ConfidenceFactor cf1, ConfidenceFactor cf2)
        {
            return ConfidenceFactor.Max(cf1, cf2);
        }

    }

}
