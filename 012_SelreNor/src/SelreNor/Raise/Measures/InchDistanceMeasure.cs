/*
 * Defines the inch as a distance measure relative to the metre, with localized names.
 */
using SelreNor.Raise.Properties;

namespace SelreNor.Raise.Measures
{
    internal sealed class InchDistanceMeasure : DistanceRelativeToMetreMeasure<InchDistanceMeasure>
    {
        private const double centimetreInInch = 2.54;
        /// <summary>
        /// The factor counts inches per metre: 100 cm divided by 2.54 cm per inch is about 39.37.
        /// </summary>
        private const double factor = 100 / centimetreInInch;

        private InchDistanceMeasure()
            : base(factor) {}

        public override string Name
        {
            get { return Resources.Distance_Name_Inch; }
        }

        public override string ShortName
        {
            get { return Resources.Distance_ShortName_Inch; }
        }
    }
}
