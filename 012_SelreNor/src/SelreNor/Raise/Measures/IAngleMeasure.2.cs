using SelreNor.Raise.ObjectModel;

namespace SelreNor.Raise.Measures
{
    /// <summary>
    /// Angle measures add normalization on top of the shared measure contract, because angles
    /// repeat after a full circle.
    /// </summary>
    public interface IAngleMeasure : IMeasure<double>
    {
        /// <summary>
        /// Converts the specified value, which is converting for the next/previous circular pass, and normalizes it.
        /// </summary>
        /// <param name="measureValue">A value to convert.</param>
        /// <returns>The converted value.</returns>
        double GetNormalized(double measureValue);
    }
}
