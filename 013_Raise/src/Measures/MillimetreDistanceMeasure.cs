/*
 * Defines the millimetre as a distance measure with 1000 units per metre, so 1500 mm converts to
 * 1.5 m.
 */
namespace Raise.Measures
{
    internal sealed class MillimetreDistanceMeasure : DistanceRelativeToMetreMeasure<MillimetreDistanceMeasure>
    {
        /// <summary>
        /// Units per metre, divided out toward metres and multiplied back in the other direction.
        /// </summary>
        private const double factor = 1000;

        private MillimetreDistanceMeasure()
            : base(factor)
        {
        }

        public override string Name
        {
            get
            {
                return "millimetre";
            }
        }

        public override string ShortName
        {
            get
            {
                return "mm";
            }
        }
    }
}
