using System.Diagnostics.Contracts;
using Raise.Properties;

namespace Raise.Measures
{
    /// <summary>
    /// Measure for measuring distance in centimetres.
    /// </summary>
    internal sealed class CentimetreDistanceMeasure : DistanceRelativeToMetreMeasure<CentimetreDistanceMeasure>
    {
        /// <summary>
        /// Factor to convert from <see cref="MetreDistanceMeasure"/>.
        /// </summary>
        private const double factor = 100;

        /// <summary>
        /// Prevents a default instance of the <see cref="CentimetreDistanceMeasure"/> class from being created.
        /// </summary>
        private CentimetreDistanceMeasure() : base(factor) { }
        
        /// <summary>
        /// Name of measure.
        /// </summary>
        /// <value>
        /// Name of measure.
        /// </value>
        public override string Name
        {
            // The base is built with 100 centimetres per metre, so 2.5 m corresponds to 250 cm.
            // Only the names are supplied here, and both come from resources, so they follow the
            // UI culture.
            get
            {
                string result = Resources.Distance_Name_Centimetre;
                Contract.Ensures(result != null);
                return result;
            }
        }

        /// <summary>
        /// Short name of measure.
        /// </summary>
        /// <value>
        /// Short name of measure.
        /// </value>
        public override string ShortName
        {
            get
            {
                string result = Resources.Distance_ShortName_Centimetre;
                Contract.Ensures(result != null);
                return result;
            }
        }
    }
}
