using System;

namespace Raise.Presentation.ViewModel.Specialized
{
    /// <summary>
    /// Содержит ключи для локализации измерений.
    /// </summary>
    public static class MeasureKeys
    {
        #region Расстояния
        /// <summary>
        /// Представляет ключ для локализации измерения расстояния <see cref="Raise.Measures.DistanceMeasures.Metre" />.
        /// </summary>
        public const String DistanceMetre = "Metre";

        /// <summary>
        /// Представляет ключ для локализации измерения расстояния <see cref="Raise.Measures.DistanceMeasures.Decimetre" />;
        /// </summary>
        public const String DistanceDecimetre = "Decimetre";

        /// <summary>
        /// Представляет ключ для локализации измерения расстояния <see cref="Raise.Measures.DistanceMeasures.Centimetre" />;
        /// </summary>
        public const String DistanceCentimetre = "Centimetre";

        /// <summary>
        /// Представляет ключ для локализации измерения расстояния <see cref="Raise.Measures.DistanceMeasures.Millimetre" />;
        /// </summary>
        public const String DistanceMillimetre = "Millimetre";

        /// <summary>
        /// Представляет ключ для локализации измерения расстояния <see cref="Raise.Measures.DistanceMeasures.Inch" />;
        /// </summary>
        public const String DistanceInch = "Inch";
        #endregion

        #region Время
        /// <summary>
        /// Представляет ключ для локализации измерения времени <see cref="Raise.Measures.TimeMeasures.Hour" />.
        /// </summary>
        public const String TimeHour = "Hour";

        /// <summary>
        /// Представляет ключ для локализации измерения времени <see cref="Raise.Measures.TimeMeasures.Minute" />.
        /// </summary>
        public const String TimeMinute = "Minute";

        /// <summary>
        /// Представляет ключ для локализации измерения времени <see cref="Raise.Measures.TimeMeasures.Second" />.
        /// </summary>
        public const String TimeSecond = "Second";

        /// <summary>
        /// Представляет ключ для локализации измерения времени <see cref="Raise.Measures.TimeMeasures.Millisecond" />.
        /// </summary>
        public const String TimeMillisecond = "Millisecond";
        #endregion

        #region Углы
        /// <summary>
        /// Представляет ключ для локализации измерения угла <see cref="Raise.Measures.AngleMeasures.Radian" />;
        /// </summary>
        public const String AngleRadian = "Radian";

        /// <summary>
        /// Представляет ключ для локализации измерения угла <see cref="Raise.Measures.AngleMeasures.Degree" />;
        /// </summary>
        public const String AngleDegree = "Degree";
        #endregion
    }
}
