/*
 * Setting view model for a slider over a double value. The constructor takes an action that sets
 * the underlying real property and an optional function returning the current setting value.
 * Minimum, Maximum, ValueStep, ValueFormat and ValueMultiplier describe the slider and its text. A
 * readonly DoubleValueFormatConverter sits beside the text members. invalidateValue overrides the
 * base SettingViewModel hook.
 */
using System;
using System.Diagnostics.Contracts;
using Raise.Measures;
using Raise.ObjectModel;
using Raise.Hardware;
using Ralsavel.Numerics;

namespace Raise.Presentation.ViewModel.Specialized
{
    public class SliderSettingViewModel : SettingViewModel
    {
        /// <summary>
        /// getSettingValue defaults to null, so callers may omit it.
        /// </summary>
        public SliderSettingViewModel(
            Action<double> setRealProperty,
            Func<double> getSettingValue = null)
        {
        }

        #region value

        /// <summary>
        /// Readonly copy of the optional getter; it may be null when the constructor argument was
        /// left out.
        /// </summary>
        private readonly Func<double> getSettingValue;

        private double value;

        public double Value
        {
            get
            {
                return default(double);
            }
            set
            {
            }
        }

        #endregion value

        #region value text

        private readonly DoubleValueFormatConverter converter;

        private void updateValue()
        {
        }

        /// <summary>
        /// Takes the value as a parameter instead of reading the field, so any number can be
        /// formatted, not only the current one.
        /// </summary>
        private string getValueText(double value)
        {
            return default(string);
        }

        public string ValueText
        {
            get
            {
                return default(string);
            }
        }

        #endregion value text

        /// <summary>
        /// Backing field for LabelMinWidth; it starts at 0.
        /// </summary>
        private int labelMinWidth;

        public int LabelMinWidth
        {
            get
            {
                return default(int);
            }
            set
            {
            }
        }

        /// <summary>
        /// Backing fields for the range and step all start at 0.0 until set.
        /// </summary>
        private double minimum;

        public double Minimum
        {
            get
            {
                return default(double);
            }
            set
            {
            }
        }

        private double maximum;

        public double Maximum
        {
            get
            {
                return default(double);
            }
            set
            {
            }
        }

        private double valueStep;

        public double ValueStep
        {
            get
            {
                return default(double);
            }
            set
            {
            }
        }
        
        public string ValueFormat
        {
            get
            {
                return default(string);
            }
            set
            {
            }
        }

        public double ValueMultiplier
        {
            get
            {
                return default(double);
            }
            set
            {
            }
        }

        /// <summary>
        /// Overrides the protected hook declared in SettingViewModel.
        /// </summary>
        protected override void invalidateValue()
        {
        }

        /// <summary>
        /// Readonly action given at construction that writes a value to the real property.
        /// </summary>
        private readonly Action<double> setRealProperty;
    }
}
