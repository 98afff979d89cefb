using System.Diagnostics.Contracts;
using Raise.Properties;

namespace Raise.Measures
{
    /// <summary>
    /// Measure for measuring distance in metres.
    /// </summary>
    internal sealed class MetreDistanceMeasure : Ralsavel.ObjectModel.Singleton<MetreDistanceMeasure>, IDistanceMeasure
    {
        /// <summary>
        /// Prevents a default instance of the <see cref="MetreDistanceMeasure"/> class from being created.
        /// </summary>
        private MetreDistanceMeasure()
        { }

        /// <summary>
        /// Name of measure.
        /// </summary>
        /// <value>
        /// Name of measure.
        /// </value>
        public string Name
        {
            get
            {
                // The name comes from resources, so it follows the UI culture.
                string result = Resources.Distance_Name_Metre;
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
        public string ShortName
        {
            get
            {
                string result = Resources.Distance_ShortName_Metre;
                Contract.Ensures(result != null);
                return result;
            }
        }

        /// <summary>
        /// Determines whether value is valid for this instance of measure.
        /// </summary>
        /// <param name="measureValue">Value to check.</param>
        /// <returns>
        /// True if value of measure is valid.
        /// </returns>
        public bool ValueIsValid(double measureValue)
        {
            // Uses the shared Distance rule, since metres are the invariant unit.
            return Distance.ValueIsValid(measureValue);
        }

        /// <summary>
        /// Converts the value to invariant type of measure.
        /// </summary>
        /// <param name="measureValue">Value to convert.</param>
        /// <returns>Value of measure in simple primitive form.</returns>
        public double ToInvariant(double measureValue)
        {
            // Metres are already the invariant form, so there is no conversion and no validity
            // check here.
            return measureValue;
        }

        /// <summary>
        /// Converts the specified value of invariant of measure to specified value of this measure.
        /// </summary>
        /// <param name="invariantValue">Simple primitive value to convert.</param>
        /// <returns>Value of measure in presentation form, or 0 if the value is not valid.</returns>
        public double ToMeasure(double invariantValue)
        {
            // An invalid input maps to 0 instead of throwing. ToInvariant does not apply this
            // check.
            double result = ValueIsValid(invariantValue) ? invariantValue : 0;
            return result;
        }
    }
}
