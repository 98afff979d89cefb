namespace Raise.Measures
{
    using System.Diagnostics.Contracts;
    using Raise.ObjectModel;

    /// <summary>
    /// Exposes the required functions of an angle measure.
    /// </summary>
    [ContractClass(typeof(IAngleMeasureContract))]
    public interface IAngleMeasure : IMeasure<double>
    {
        /// <summary>
        /// Returns the equivalent angle of the given measureValue (if any). All angles will be normalized into the
        /// domain [0, 360).
        /// </summary>
        /// <param name="measureValue">The angle to normalize.</param>
        /// <returns>The equivalent angle of the given measureValue (if any). All angles will be normalized into the
        /// domain [0, 360).</returns>
        double GetNormalized(double measureValue);
    }
}
