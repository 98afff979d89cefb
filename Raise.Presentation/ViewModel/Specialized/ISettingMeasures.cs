/*
 * Read-only view of the chosen distance, angle and time measures, with display texts and format
 * strings derived from them; SettingMeasures implements it.
 */
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using Raise.Measures;

namespace Raise.Presentation.ViewModel.Specialized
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
