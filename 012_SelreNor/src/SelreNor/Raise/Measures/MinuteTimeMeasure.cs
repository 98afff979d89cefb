using SelreNor.Raise.Properties;

namespace SelreNor.Raise.Measures
{
    /// <summary>
    /// Represents a measure of time where one minute equals one.
    /// </summary>
    internal sealed class MinuteTimeMeasure : TimeRelativeToSecondMeasure<MinuteTimeMeasure>
    {
        // Constants.

        private const double minutesInSecond = 1d / SecondsInMinute;

        /// <summary>
        /// The double-precision floating-point nonnegative value that represents the length of the minute in seconds: 60.
        /// </summary>
        public const double SecondsInMinute = 60;


        // Constructors.

        private MinuteTimeMeasure()
            : base(minutesInSecond)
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
                return Resources.Time_Name_Minute;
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
                return Resources.Time_ShortName_Minute;
            }
        }
    }
}
