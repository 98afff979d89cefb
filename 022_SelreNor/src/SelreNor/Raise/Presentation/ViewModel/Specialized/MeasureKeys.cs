/*
 * Holds string keys naming distance, time and angle units. Being const, these values are copied
 * into each caller at compile time, so changing one needs callers rebuilt.
 */
using Ralsavel.ObjectModel;

namespace SelreNor.Raise.Presentation.ViewModel.Specialized
{
    public static class MeasureKeys
    {
        public const string DistanceMetre = "Metre";

        public const string DistanceDecimetre = "Decimetre";

        public const string DistanceCentimetre = "Centimetre";

        public const string DistanceMillimetre = "Millimetre";

        /// <summary>
        /// Inch is the only non-metric distance key.
        /// </summary>
        public const string DistanceInch = "Inch";

        public const string TimeHour = "Hour";

        public const string TimeMinute = "Minute";

        public const string TimeSecond = "Second";

        public const string TimeMillisecond = "Millisecond";

        public const string AngleRadian = "Radian";

        public const string AngleDegree = "Degree";
    }
}
