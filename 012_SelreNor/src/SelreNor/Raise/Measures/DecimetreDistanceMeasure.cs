using SelreNor.Raise.Properties;

namespace SelreNor.Raise.Measures
{
    /// <summary>
    /// Represents a class of distance measures where one unit is a decimetre.
    /// </summary>
    internal sealed class DecimetreDistanceMeasure : DistanceRelativeToMetreMeasure<DecimetreDistanceMeasure>
    {
        /// <summary>
        /// There are ten decimetres in one metre. The base class uses this factor to convert in
        /// both directions.
        /// </summary>
        private const double factor = 10;

        /// <summary>
        /// Name and short name come from resources; the conversion itself lives in the base class.
        /// </summary>
        private DecimetreDistanceMeasure()
            : base(factor) {}

        public override string Name
        {
            get { return Resources.Distance_Name_Decimetre; }
        }

        public override string ShortName
        {
            get { return Resources.Distance_ShortName_Decimetre; }
        }
    }
}
