/*
 * Exposes the distance, angle and time measures with their display texts, plus two angle format
 * strings, all read-only.
 */
using SelreNor.Raise.Measures;

namespace SelreNor.Raise.Presentation.ViewModel.Specialized
{
    public interface ISettingMeasures
    {
        IDistanceMeasure DistanceMeasure { get; }

        string DistanceMeasureText { get; }

        IAngleMeasure AngleMeasure { get; }

        string AngleMeasureText { get; }

        string AngleTextFormat { get; }

        ITimeMeasure TimeMeasure { get; }

        string TimeMeasureText { get; }

        string AngleMeasureFormatString { get; }
    }
}
