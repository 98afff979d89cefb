using Ralsavel.ObjectModel;

using SelreNor.Raise.Properties;

namespace SelreNor.Raise.Measures
{
    /// <summary>
    /// Represents a class of time measures where one unit is a second in international system of units.
    /// </summary>
    internal sealed class SecondTimeMeasure : Singleton<SecondTimeMeasure>, ITimeMeasure
    {
        private SecondTimeMeasure()
        {
        }

        public string Name
        {
            get { return Resources.Time_Name_Second; }
        }

        public string ShortName
        {
            get { return Resources.Time_ShortName_Second; }
        }

        public bool ValueIsValid(double measureValue)
        {
            return Time.ValueIsValid(measureValue);
        }

        public double ToInvariant(double measureValue)
        {
            // Identity conversion, because seconds are the invariant unit.
            return measureValue;
        }

        public double ToMeasure(double invariantValue)
        {
            // Seconds are the invariant unit, so no conversion is needed. An invalid invariant
            // value becomes 0 instead of being passed through.
            double value = ValueIsValid(invariantValue) ? invariantValue : 0d;
            return value;
        }
    }
}
