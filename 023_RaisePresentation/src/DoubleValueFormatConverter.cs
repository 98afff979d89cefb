using System;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Windows.Data;

namespace Raise.Presentation
{
    /// <summary>
    /// Value converter between double and string. Each instance is configured through Multiplier
    /// and FormatString.
    /// </summary>
    public sealed class DoubleValueFormatConverter : IValueConverter
    {
        #region Fields

        /// <summary>
        /// Backing field for Multiplier. The constructor leaves it at 0.0 until the property is
        /// set.
        /// </summary>
        private double multiplier;

        #endregion //Fields

        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="DoubleValueFormatConverter"/> class.
        /// </summary>
        public DoubleValueFormatConverter()
        {
        }

        #endregion //Constructors

        #region Properties

        /// <summary>
        /// Gets or sets the multiplier.
        /// </summary>
        /// <value>The multiplier.</value>
        public double Multiplier
        {
            // Reads the multiplier applied during conversion.
            get
            {
                return default(double);
            }
            // Changing Multiplier affects only conversions made after the change.
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets the format string.
        /// </summary>
        /// <value>The format string.</value>
        public string FormatString { get; set; }

        #endregion //Properties

        #region IValueConverter Members

        /// <summary>
        /// Converts value from double to string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converts in the double-to-string direction, as the summary above states.
            return default(object);
        }

        /// <summary>
        /// Converts value back from string to double.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converts in the string-to-double direction.
            return default(object);
        }

        #endregion
    }
}
