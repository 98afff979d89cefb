/*
 * Base for distance measures defined by a fixed count of units per metre, adding the rule that
 * only values of zero or more are valid.
 */
namespace Raise.Measures
{
    using System.Diagnostics.Contracts;

    internal abstract class DistanceRelativeToMetreMeasure<T> :
        DoubleRelativeToInvariantMeasure<T>, IDistanceMeasure where T : DistanceRelativeToMetreMeasure<T>
    {
        protected DistanceRelativeToMetreMeasure(double factor)
            : base(factor)
        {
            Contract.Requires(factor > 0);
        }

        public override bool ValueIsValid(double measureValue)
        {
            // Zero is accepted and any negative number is rejected.
            bool result = measureValue >= default(double);
            return result;
        }
    }
}
