using SelreNor.Raise.Properties;

namespace SelreNor.Raise.Measures
{
    /// <summary>
    /// Represents a measure of distance where one metre equals one thousand.
    /// </summary>
    internal sealed class MillimetreDistanceMeasure : DistanceRelativeToMetreMeasure<MillimetreDistanceMeasure>
    {
        // Constants.

        private const double factor = 1000;


        // Constructors.

        private MillimetreDistanceMeasure()
            : base(factor)
        { }


        // Properties.

        /// <summary>
        /// Gets the name of the measure.
        /// </summary>
        /// <returns>The name of the measure.</returns>
        public override string Name
        {
            get
            {
                // Names come from the localized resources and follow the current UI culture.
                return Resources.Distance_Name_Millimetre;
            }
        }

        /// <summary>
        /// Gets the shortened name of the measure.
        /// </summary>
        /// <returns>The shortened name of the measure.</returns>
        public override string ShortName
        {
            get
            {
                return Resources.Distance_ShortName_Millimetre;
            }
        }
    }
}
