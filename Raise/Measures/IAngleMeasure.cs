using Raise.ObjectModel;

namespace Raise.Measures
{
    /// <summary>
    /// Describes measure of angle.
    /// </summary>
    public interface IAngleMeasure : IMeasure<double>
    {
        /// <summary>
        /// Returns an angle in specified measure withing a range from 0 to 360 degrees or 0 to 2 * PI radians.
        /// </summary>
        /// <param name="measureValue">Value of angle to normalize.</param>
        /// <returns>Normalized angle.</returns>
        double GetNormalized(double measureValue);
    }
}
