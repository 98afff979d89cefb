/*
 * Defines the millisecond as a time measure with 1000 units per second, so 250 ms converts to 0.25
 * s.
 */
namespace Raise.Measures
{
    internal sealed class MillisecondTimeMeasure : TimeRelativeToSecondMeasure<MillisecondTimeMeasure>
    {
        /// <summary>
        /// Units per second, used by the base conversions in both directions.
        /// </summary>
        private const double millisecondsInSecond = 1000;

        private MillisecondTimeMeasure()
            : base(millisecondsInSecond)
        {
        }

        public override string Name
        {
            get
            {
                return "millisecond";
            }
        }

        public override string ShortName
        {
            get
            {
                return "ms";
            }
        }
    }
}
