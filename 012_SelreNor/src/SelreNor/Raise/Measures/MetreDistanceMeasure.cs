/*
 * Provides the metre as a pass-through distance measure whose conversions return the value
 * unchanged, and a centimetre measure built on a metre-relative base given a factor of 100;
 * display names come from resources.
 */
using SelreNor.Raise.Properties;
using SelreNor.Raise.ObjectModel;

namespace SelreNor.Raise.Measures
{
    internal sealed class MetreDistanceMeasure : Ralsavel.ObjectModel.Singleton<MetreDistanceMeasure>, IDistanceMeasure
    {
        /// <summary>
        /// The private constructor stops other code from creating instances directly.
        /// </summary>
        MetreDistanceMeasure() { }

        #region IDistanceMeasure Members

        public string Name { get { return Resources.Distance_Name_Metre; } }
        public string ShortName { get { return Resources.Distance_ShortName_Metre; } }

        public bool ValueIsValid(double measureValue) { return Distance.ValueIsValid(measureValue); }

        public double ToInvariant(double measureValue) { return measureValue; }
        /// <summary>
        /// A value that fails validation maps to 0 instead of throwing.
        /// </summary>
        public double ToMeasure(double invariantValue) { return ValueIsValid(invariantValue) ? invariantValue : 0; }

        #endregion
    }

    internal sealed class CentimetreDistanceMeasure : DistanceRelativeToMetreMeasure<CentimetreDistanceMeasure>
    {
        const double factor = 100;

        CentimetreDistanceMeasure() : base(factor) { }

        public override string Name { get { return Resources.Distance_Name_Centimetre; } }
        public override string ShortName { get { return Resources.Distance_ShortName_Centimetre; } }
    }
}
