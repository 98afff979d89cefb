using System.Diagnostics.Contracts;
using Raise.Properties;

namespace Raise.Measures
{
    /// <summary>
    /// Represents the millimetre distance unit. Getting instances are done
    /// using the <see cref="DistanceMeasures"/> class.
    /// </summary>
    internal sealed class MillimetreDistanceMeasure : DistanceRelativeToMetreMeasure<MillimetreDistanceMeasure>
    {
        /// <summary>
        /// There are 1000 millimetres in a metre, so 0.25 m becomes 250 mm.
        /// </summary>
        private const double factor = 1000.0;

        /// <summary>
        /// Private so the only instances are the ones DistanceMeasures hands out.
        /// </summary>
        private MillimetreDistanceMeasure()
            : base(factor)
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
                var result = Resources.Distance_Name_Millimetre;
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
                var result = Resources.Distance_ShortName_Millimetre;
                Contract.Ensures(result != null);
                return result;
            }
        }
    }
}
