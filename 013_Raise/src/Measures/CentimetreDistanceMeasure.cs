/*
 * Defines the centimetre as a distance measure with 100 units per metre, so 250 cm converts to 2.5
 * m.
 */
namespace Raise.Measures
{
    internal sealed class CentimetreDistanceMeasure : DistanceRelativeToMetreMeasure<CentimetreDistanceMeasure>
    {
        /// <summary>
        /// Units per metre: ToInvariant divides by it and ToMeasure multiplies by it.
        /// </summary>
        private const double factor = 100;

        private CentimetreDistanceMeasure()
            : base(factor)
        {
        }

        public override string Name
        {
            get
            {
                return "centimetre";
            }
        }

        public override string ShortName
        {
            get
            {
                return "cm";
            }
        }
    }
}
