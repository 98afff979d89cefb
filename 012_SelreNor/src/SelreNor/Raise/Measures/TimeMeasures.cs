using Ralsavel.ObjectModel;

namespace SelreNor.Raise.Measures
{
    /// <summary>
    /// Includes application-defined measures of time.
    /// </summary>
    public static class TimeMeasures
    {
        /// <summary>
        /// Gets the measure of time which considers a second to be equal to one.
        /// </summary>
        /// <returns>The measure of time which considers a second to be equal to one.</returns>
        public static ITimeMeasure Second
        {
            get
            {
                // Each measure is a shared singleton, so measures can be compared by reference;
                // the provider's Get relies on this to skip conversion when the measures match.
                return Singleton<SecondTimeMeasure>.Instance;
            }
        }

        /// <summary>
        /// Gets the measure of time which considers a millisecond to be equal to one.
        /// </summary>
        /// <returns>The measure of time which considers a millisecond to be equal to one.</returns>
        public static ITimeMeasure Millisecond
        {
            get
            {
                // The factor is 1000 per second, so 1.5 seconds reads back as 1500 here.
                return Singleton<MillisecondTimeMeasure>.Instance;
            }
        }

        /// <summary>
        /// Gets the measure of time which considers a minute to be equal to one.
        /// </summary>
        /// <returns>The measure of time which considers a minute to be equal to one.</returns>
        public static ITimeMeasure Minute
        {
            get
            {
                // The factor is 1/60 per second, so 90 seconds reads back as 1.5 here.
                return Singleton<MinuteTimeMeasure>.Instance;
            }
        }

        /// <summary>
        /// Gets the measure of time which considers an hour to be equal to one.
        /// </summary>
        /// <returns>The measure of time which considers an hour to be equal to one.</returns>
        public static ITimeMeasure Hour
        {
            get
            {
                return Singleton<HourTimeMeasure>.Instance;
            }
        }
    }
}
