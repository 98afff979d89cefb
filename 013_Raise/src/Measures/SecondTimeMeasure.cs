/*
 * Defines the second, the invariant time measure, whose conversions return their input unchanged,
 * so second values pass through the provider without scaling. Only values of zero or more are
 * valid.
 */
namespace Raise.Measures
{
    using Ralsavel.ObjectModel;

    internal sealed class SecondTimeMeasure : Singleton<SecondTimeMeasure>, ITimeMeasure
    {
        public string Name
        {
            get
            {
                return "second";
            }
        }

        public string ShortName
        {
            get
            {
                return "s";
            }
        }

        public bool ValueIsValid(double measureValue)
        {
            // Zero passes, any negative number fails.
            bool result = measureValue >= default(double);
            return result;
        }

        /// <summary>
        /// Seconds are the invariant unit, so no scaling is applied in either direction.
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
