using Raise.ObjectModel;

namespace Raise.Measures
{
    /// <summary>
    /// Describes measure of distance.
    /// </summary>
    public interface IDistanceMeasure : IMeasure<double>
    {
    }
}
