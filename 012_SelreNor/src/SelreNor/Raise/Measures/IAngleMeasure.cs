namespace SelreNor.Raise.Measures
{
    /// <summary>
    /// Represents an angle measure.
    /// </summary>
    public interface IAngleMeasure : IMeasure<double>
    {
        /// <summary>
        /// Normalizes the specified double value. Normalized value will be located between zero and a
        /// unit described by this measure instance.
        /// </summary>
        /// <param name="measureValue">Not-normalized measure value.</param>
        /// <returns>A normalized value.</returns>
        double GetNormalized(double measureValue);
    }
}
