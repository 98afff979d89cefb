/*
 * Defines the inch as a distance measure with about 39.37 inches per metre, built from 2.54
 * centimetres per inch.
 */
namespace Raise.Measures
{
    internal sealed class InchDistanceMeasure : DistanceRelativeToMetreMeasure<InchDistanceMeasure>
    {
        private const double centimetreInInch = 2.54;

        /// <summary>
        /// 100 divided by 2.54: ToInvariant divides inches by this, so 100/2.54 inches give 1
        /// metre.
        /// </summary>
        private const double factor = (double)100 / centimetreInInch;

        private InchDistanceMeasure()
            : base(factor)
        {
        }

        public override string Name
        {
            get
            {
                return "inch";
            }
        }

        public override string ShortName
        {
            get
            {
                return "in";
            }
        }
    }
}
