using System.Diagnostics.Contracts;
using Raise.Measures;

namespace Raise.Presentation.ViewModel.Specialized
{
    /// <summary>
    /// Converts a number typed in the chosen units into a typed measure value.
    /// </summary>
    public static class SettingMeasuresExtensions
    {
        /// <param name="usingMeasures">
        /// Объект, из которого берутся единицы измерения.
        /// </param>
        /// <param name="measureValue">
        /// Значение в единицах измерения из заданного объекта.
        /// </param>
        public static Distance GetDistance(this ISettingMeasures usingMeasures, double measureValue)
        {
            // Plain Contract.Requires: a null measure set raises a contract failure, not
            // ArgumentNullException.
            Contract.Requires(usingMeasures != null);
            // The number must pass Distance.ValueIsValid before conversion.
            Contract.Requires(Distance.ValueIsValid(measureValue));

            return default(Distance);
        }

        /// <param name="usingMeasures">
        /// Объект, из которого берутся единицы измерения.
        /// </param>
        /// <param name="measureValue">
        /// Значение в единицах измерения из заданного объекта.
        /// </param>
        public static Angle GetAngle(this ISettingMeasures usingMeasures, double measureValue)
        {
            Contract.Requires(usingMeasures != null);
            // The number must pass Angle.ValueIsValid.
            Contract.Requires(Angle.ValueIsValid(measureValue));

            return default(Angle);
        }

        /// <param name="usingMeasures">
        /// Объект, из которого берутся единицы измерения.
        /// </param>
        /// <param name="measureValue">
        /// Значение в единицах измерения из заданного объекта.
        /// </param>
        public static Time GetTime(this ISettingMeasures usingMeasures, double measureValue)
        {
            Contract.Requires(usingMeasures != null);
            // The number must pass Time.ValueIsValid.
            Contract.Requires(Time.ValueIsValid(measureValue));

            return default(Time);
        }
    }
}
