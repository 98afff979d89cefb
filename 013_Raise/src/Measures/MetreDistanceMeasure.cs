/*
 * Defines the metre, the invariant distance measure, whose conversions return their input
 * unchanged, so metre values pass through the provider without scaling. Only values of zero or
 * more are valid.
 */
namespace Raise.Measures
{
    using Ralsavel.ObjectModel;

    internal sealed class MetreDistanceMeasure : Singleton<MetreDistanceMeasure>, IDistanceMeasure
    {
        public string Name
        {
            get
            {
                return "metre";
            }
        }

        public string ShortName
        {
            get
            {
                return "m";
            }
        }

        public bool ValueIsValid(double measureValue)
        {
            // Zero passes, any negative number fails.
            bool result = measureValue >= default(double);
            return result;
        }

        /// <summary>
        /// Metres are the invariant unit, so no scaling is applied in either direction.
        /// </summary>
        public double ToInvariant(double measureValue)
        {
            return measureValue;
        }

        public double ToMeasure(double invariantValue)
        {
            return invariantValue;
        }
    }
}
