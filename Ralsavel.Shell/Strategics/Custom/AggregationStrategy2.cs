/*
 * Combines two confidence factors as cf1 + cf2 - cf1*cf2/full, scaled to the full-precision
 * factor, e.g. with full 100, 60 and 50 give 110 - 30 = 80.
 */
using Ralsavel.Shell.GlobalContext;
namespace Ralsavel.Shell.Strategics.Custom
{
public sealed class AggregationStrategy2 : AggregationStrategy
{
public const string StrategyName = "Strategy2";
public AggregationStrategy2() : base(StrategyName)
{
}
protected override ConfidenceFactor getResult( ConfidenceFactor cf1, ConfidenceFactor cf2)
{
var cf1_mut = cf1.GetMutableObject();
var cf2_mut = cf2.GetMutableObject();
var full = ConfidenceFactorGlobalContext.FullPrecisionFactor.GetMutableObject();
return (ConfidenceFactor)((cf1_mut + cf2_mut) - (cf1_mut * cf2_mut) / full);
}
}
}
