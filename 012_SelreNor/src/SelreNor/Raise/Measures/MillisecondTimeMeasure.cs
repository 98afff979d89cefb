using SelreNor.Raise.Properties;

namespace SelreNor.Raise.Measures
{
    /// <summary>
    /// Represents a measure of time where one second equals one thousand.
    /// </summary>
    internal sealed class MillisecondTimeMeasure : TimeRelativeToSecondMeasure<MillisecondTimeMeasure>
    {
        // Constants.

        private const double millisecondsInSecond = 1000;


        // Constructors.

        private MillisecondTimeMeasure()
            : base(millisecondsInSecond)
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
                return Resources.Time_Name_Millisecond;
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
                return Resources.Time_ShortName_Millisecond;
            }
        }
    }
}
