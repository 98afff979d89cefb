/*
 * Defines the minute as a time measure whose factor is the fraction of a minute in one second, so
 * 3 minutes convert to 180 seconds.
 */
namespace Raise.Measures
{
    internal sealed class MinuteTimeMeasure : TimeRelativeToSecondMeasure<MinuteTimeMeasure>
    {
        /// <summary>
        /// One over 60; dividing by it in ToInvariant multiplies minutes by 60.
        /// </summary>
        private const double minutesInSecond = (double)1 / SecondsInMinute;

        public const double SecondsInMinute = 60;

        private MinuteTimeMeasure()
            : base(minutesInSecond)
        {
        }

        public override string Name
        {
            get
            {
                return "minute";
            }
        }

        public override string ShortName
        {
            get
            {
                return "m";
            }
        }
    }
}
