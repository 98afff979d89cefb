using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Data;

namespace Raise.Presentation
{
    /// <summary>
    /// Convert a double precision floating point value from one type to another based on a fixed multiplier and a
    /// string format.
    /// </summary>
    /// <remarks>
    /// This conversion is supported only in a one-way format.
    /// </remarks>
    public sealed class DoubleValueFormatConverter : IValueConverter
    {
        /// <summary>
        /// Gets or sets the multiplier factor of the converted value.
        /// </summary>
        public Double Multiplier { get; set; } = 1d;

        /// <summary>
        /// Gets or sets the format string of the converted value.
        /// </summary>
        public String FormatString { get; set; }

        /// <summary>
        /// Converts a double value, scaled by the multiplier, to a formatted string.
        /// </summary>
        /// <param name="value">The double value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            // The value must be a boxed Double: null fails to unbox and other boxed types throw
            // InvalidCastException. FormatString is a composite format and needs a "{0...}"
            // placeholder, or the number never appears in the text. With the default format,
            // 0.1234 with Multiplier 100 gives "12.3". The current thread culture is used and the
            // culture argument is not.
            return String.Format(FormatString ?? "{0:F1}", (Double) value * Multiplier);
        }

        /// <summary>
        /// Converts a value. 
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// This method always throws a <see cref="NotSupportedException"/>.
        /// </returns>
        [SuppressMessage(CheckId.Globalization, CheckId.SuggestCorrectFormatExceptionMessagePedantic)]
        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            // Only one-way bindings can use this converter; a binding that writes back to the
            // source throws here.
            throw new NotSupportedException();
        }
    }
}
