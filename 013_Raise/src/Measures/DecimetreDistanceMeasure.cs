/*
 * Defines the decimetre as a distance measure with 10 units per metre, so 35 dm converts to 3.5 m.
 */
namespace Raise.Measures
{
    internal sealed class DecimetreDistanceMeasure : DistanceRelativeToMetreMeasure<DecimetreDistanceMeasure>
    {
        /// <summary>
        /// Units per metre, used as the divisor toward metres and the multiplier away from them.
        /// </summary>
        private const double factor = 10;

        private DecimetreDistanceMeasure()
            : base(factor)
        {
        }

        public override string Name
        {
            get
            {
                return "decimetre";
            }
        }

        public override string ShortName
        {
            get
            {
                return "dm";
            }
        }
    }
}
