/*
 * Mutable holder of the chosen distance, angle and time units plus two angle formatting strings,
 * implementing ISettingMeasures. It starts at centimetres, degrees and milliseconds, an empty
 * angle text format and the "{0}" format string. A copy constructor takes another
 * ISettingMeasures. Every setter rejects null, and AngleMeasureFormatString also requires a
 * template that MessageHelper.TemplateIsValid accepts with one parameter. ISettingMeasuresContract
 * is the contract class attached to the interface.
 */
using System;
using System.Diagnostics.Contracts;
using Raise.Measures;

namespace Raise.Presentation.ViewModel.Specialized
{
    [ContractClassFor(typeof(ISettingMeasures))]
    internal abstract partial class ISettingMeasuresContract : ISettingMeasures
    {
        /// <summary>
        /// A private constructor on an abstract class means no instance can be created; it serves
        /// only as a carrier for the interface's contracts.
        /// </summary>
        private ISettingMeasuresContract() { }
    }

    public sealed class SettingMeasures : ISettingMeasures
    {
        public SettingMeasures() { }

        /// <summary>
        /// The source must be non-null. Field initializers run before either constructor body, so
        /// both constructors start from the defaults below.
        /// </summary>
        public SettingMeasures(ISettingMeasures settingMeasures)
        {
            Contract.Requires(settingMeasures != null);
        }

        /// <summary>
        /// Starts at centimetres; the parameterless constructor keeps this unit.
        /// </summary>
        private IDistanceMeasure distanceMeasure = DistanceMeasures.Centimetre;

        public IDistanceMeasure DistanceMeasure
        {
            get
            {
                return default(IDistanceMeasure);
            }
            set
            {
                // A null unit fails with ArgumentNullException, the same rule as the angle and
                // time setters.
                Contract.Requires<ArgumentNullException>(value != null);
            }
        }

        private IAngleMeasure angleMeasure = AngleMeasures.Degree;

        public IAngleMeasure AngleMeasure
        {
            get
            {
                return default(IAngleMeasure);
            }
            set
            {
                Contract.Requires<ArgumentNullException>(value != null);
            }
        }

        private ITimeMeasure timeMeasure = TimeMeasures.Millisecond;

        public ITimeMeasure TimeMeasure
        {
            get
            {
                return default(ITimeMeasure);
            }
            set
            {
                Contract.Requires<ArgumentNullException>(value != null);
            }
        }

        public string DistanceMeasureText {
            get {
                return default(string);
            }
        }

        public string AngleMeasureText {
            get {
                return default(string);
            }
        }

        public string TimeMeasureText {
            get {
                return default(string);
            }
        }

        /// <summary>
        /// Cтрока-шаблон для представления угла для значений, меньшихнеобходимых для перевода
        /// в грады.
        /// </summary>
        public string AngleTextFormat
        {
            get
            {
                return default(string);
            }
            set
            {
                Contract.Requires<ArgumentNullException>(value != null);
            }
        }

        /// <summary>
        /// Starts as an empty string rather than null, so the setter's non-null rule already holds
        /// right after construction.
        /// </summary>
        private string angleTextFormat = string.Empty;

        /// <summary>
        /// Формат угла для значения единицы угла . Например, 1.1 мрад - формат "0.0" ("{0:0.0}")
        ///  или 1.234 мрад - формат "0.000", а ноль преобразуется в "0.0"/"0.000".
        /// </summary>
        public string AngleMeasureFormatString
        {
            get
            {
                return default(string);
            }
            set
            {
                // A template failing the one-parameter check is reported as ArgumentException
                // rather than ArgumentNullException.
                Contract.Requires<ArgumentException>(MessageHelper.TemplateIsValid(value, paramCount: 1));
            }
        }

        /// <summary>
        /// The default has exactly one placeholder, matching the paramCount of 1 the setter checks;
        /// for example, string.Format("{0}", 1.5) gives "1.5".
        /// </summary>
        private string angleMeasureFormatString = "{0}";
    }
}
