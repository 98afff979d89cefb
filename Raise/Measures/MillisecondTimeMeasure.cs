using System.Diagnostics.Contracts;
using Raise.Properties;

namespace Raise.Measures
{
    /// <summary>
    /// Represents the millisecond time unit. Getting instances are done using
    /// the <see cref="TimeMeasures"/> class.
    /// </summary>
    internal sealed class MillisecondTimeMeasure : TimeRelativeToSecondMeasure<MillisecondTimeMeasure>
    {
        /// <summary>
        /// There are 1000 milliseconds in a second, so 2.5 seconds is 2500 ms under f(x) = c * x.
        /// </summary>
        private const double millisecondsInSecond = 1000;

        /// <summary>
        /// Private so the only instances are the ones TimeMeasures hands out.
        /// </summary>
        private MillisecondTimeMeasure()
            : base(millisecondsInSecond)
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
                var result = Resources.Time_Name_Millisecond;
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
                var result = Resources.Time_ShortName_Millisecond;
                Contract.Ensures(result != null);
                return result;
            }
        }
    }
}
