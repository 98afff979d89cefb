/*
 * Formats a bound double for display after scaling it by Multiplier, and supports only one-way
 * conversion. For example, with Multiplier 100 and the default "{0:F1}", a value of 0.256 becomes
 * 25.6 rounded to one decimal, and string.Format applies the current culture.
 */
using System;
using SelreNor.Raise.Presentation.Controls;
using System.Windows.Data;
using System.Globalization;

namespace SelreNor.Raise.Presentation
{
    public sealed class DoubleValueFormatConverter : IValueConverter
    {
        private double multiplier = 1;

        public DoubleValueFormatConverter()
        { }

        public double Multiplier
        {
            get { return multiplier; }
            set { multiplier = value; }
        }

        public string FormatString
        {
            get;
            set;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed double; null or any other type throws on this unboxing
            // cast.
            double doubleValue = (double)value;
            return string.Format(FormatString ?? "{0:F1}", doubleValue * multiplier);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
