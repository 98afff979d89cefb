/*
 * Defines the hour as a time measure whose factor is the fraction of an hour in one second, so 2
 * hours convert to 7200 seconds.
 */
namespace Raise.Measures
{
    internal sealed class HourTimeMeasure : TimeRelativeToSecondMeasure<HourTimeMeasure>
    {
        /// <summary>
        /// One over 3600; dividing by it in ToInvariant multiplies hours by 3600.
        /// </summary>
        private const double hoursInSecond = (double)1 / SecondsInHour;

        public const double SecondsInHour = 60 * 60;

        private HourTimeMeasure()
            : base(hoursInSecond)
        {
        }

        public override string Name
        {
            get
            {
                return "hour";
            }
        }

        public override string ShortName
        {
            get
            {
                return "h";
            }
        }
    }
}
