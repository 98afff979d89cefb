/*
 * Forms the shared base for distance measures: it passes a positive conversion factor to the
 * generic double-based measure and leaves range checks to Distance.
 */
using Ralsavel.ObjectModel;
using System.Diagnostics.Contracts;

namespace Raise.Measures
{
	internal abstract class DistanceRelativeToMetreMeasure<T>
		: DoubleRelativeToInvariantMeasure<T>, IDistanceMeasure
		where T : DistanceRelativeToMetreMeasure<T>
	{
		protected DistanceRelativeToMetreMeasure(double factor) : base(factor)
		{
			Contract.Requires(factor > 0);
		}

		public override bool ValueIsValid(double measureValue)
		{
			return Distance.ValueIsValid(measureValue);
		}
	}
}
