using Raise.ObjectModel;

namespace Raise.Measures
{
    /// <summary>
    /// Describes measure of time.
    /// </summary>
    public interface ITimeMeasure : IMeasure<double>
    {
    }
}
