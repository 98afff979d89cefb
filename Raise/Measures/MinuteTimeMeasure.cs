using System.Diagnostics.Contracts;
using Raise.Properties;

namespace Raise.Measures
{
    /// <summary>
    /// Represents the minute time unit. Getting instances are done using
    /// the <see cref="TimeMeasures"/> class.
    /// </summary>
    internal sealed class MinuteTimeMeasure : TimeRelativeToSecondMeasure<MinuteTimeMeasure>
    {
        /// <summary>
        /// One second is 1/60 of a minute, so 120 seconds becomes 2 minutes under f(x) = c * x.
        /// </summary>
        private const double minutesInSecond = 1 / SecondsInMinute;

        /// <summary>
        /// Specifies the amount of seconds in one minute.
        /// </summary>
        public const double SecondsInMinute = 60;

        /// <summary>
        /// Private so the only instances are the ones TimeMeasures hands out.
        /// </summary>
        private MinuteTimeMeasure()
            : base(minutesInSecond)
        {
        }

        /// <summary>
        /// Gets the full name of the measure.
        /// </summary>
        public override string Name
        {
            get
            {
                // The name comes from resources so it can be localized, and the Ensures promises
                // it is never null.
                var result = Resources.Time_Name_Minute;
                Contract.Ensures(result != null);
                return result;
            }
        }

        /// <summary>
        /// Gets the abbreviated name of the measure.
        /// </summary>
        public override string ShortName
        {
            get
            {
                var result = Resources.Time_ShortName_Minute;
                Contract.Ensures(result != null);
                return result;
            }
        }
    }
}
