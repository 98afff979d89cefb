/*
 * String keys naming distance, time and angle units, grouped by name prefix. Because they are
 * const, their values are compiled into calling code, so changing one means rebuilding those
 * callers.
 */
namespace Raise.Presentation.ViewModel.Specialized
{
  public static class MeasureKeys
  {
    public const string DistanceMetre = "Metre";
    public const string DistanceDecimetre = "Decimetre";
    public const string DistanceCentimetre = "Centimetre";
    public const string DistanceMillimetre = "Millimetre";
    public const string DistanceInch = "Inch";

    public const string TimeHour = "Hour";
    public const string TimeMinute = "Minute";
    public const string TimeSecond = "Second";
    public const string TimeMillisecond = "Millisecond";

    public const string AngleRadian = "Radian";
    public const string AngleDegree = "Degree";
  }
}
