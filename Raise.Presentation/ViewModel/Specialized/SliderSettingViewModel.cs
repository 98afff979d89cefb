/*
 * A setting view model for a slider that mirrors a numeric value into a target through a setter
 * delegate and offers a formatted text form of it. The value starts at 0.5 on a 0 to 1 range with
 * step 0.1, unless a getter supplies the start value. The constructor pushes that start value to
 * the setter once. On invalidation the getter is read again and assigned through Value, which
 * calls the setter and raises Value and ValueText only when the number changes. The text comes
 * from a format converter whose format string and multiplier are exposed as properties.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace Raise.Presentation.ViewModel.Specialized
{
	public class SliderSettingViewModel
		: SettingViewModel
	{
		private readonly DoubleValueFormatConverter converter = new DoubleValueFormatConverter();
		private readonly Func<double> getSettingValue;
		private readonly Action<double> setRealProperty;

		private int labelMinWidth;
		private double value = 0.5;
		private double minimum;
		private double maximum = 1;
		private double valueStep = 0.1;

		public SliderSettingViewModel(
			Action<double> setRealProperty,
			Func<double> getSettingValue = null)
		{
			this.setRealProperty = setRealProperty;
			this.getSettingValue = getSettingValue;

			// Writes the field directly without notifications. The setter still gets the start
			// value once below, which is 0.5 when there is no getter.
			if (getSettingValue != null)
				value = getSettingValue();
			if (setRealProperty != null)
				setRealProperty(value);
		}

		/// <summary>
		/// Goes through Value so the setter and notifications run only if the number changed;
		/// without a getter nothing happens.
		/// </summary>
		private void updateValue()
		{
			if (getSettingValue != null)
				Value = getSettingValue();
		}

		private string getValueText(double value)
		{
			// The converter's result is cast to string, and its format comes from FormatString and
			// Multiplier as set through the properties below.
			return (string)converter.Convert(value, typeof(Slider), null, CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Base invalidation runs first, then the value is read again from the getter.
		/// </summary>
		protected override void invalidateValue()
		{
			base.invalidateValue();

			updateValue();
		}

		public double Value
		{
			get
			{
				return this.value;
			}
			set
			{
				// Exact comparison: any difference reaches the setter and notifies, while
				// assigning the same number does nothing.
				if (this.value != value)
				{
					this.value = value;

					if (this.setRealProperty != null)
						this.setRealProperty(value);

					OnPropertyChanged("Value");
					OnPropertyChanged("ValueText");
				}
			}
		}

		public string ValueText
		{
			get
			{
				return getValueText(this.value);
			}
		}

		public int LabelMinWidth
		{
			get
			{
				return this.labelMinWidth;
			}
			set
			{
				SetProperty(ref this.labelMinWidth, value);
			}
		}

		public double Minimum
		{
			get
			{
				return this.minimum;
			}
			set
			{
				SetProperty(ref this.minimum, value);
			}
		}

		public double Maximum
		{
			get
			{
				return this.maximum;
			}
			set
			{
				SetProperty(ref this.maximum, value);
			}
		}

		public double ValueStep
		{
			get
			{
				return this.valueStep;
			}
			set
			{
				SetProperty(ref this.valueStep, value);
			}
		}

		public string ValueFormat
		{
			get
			{
				return this.converter.FormatString;
			}
			set
			{
				// ValueText is derived from the converter, so a format change re-raises only
				// ValueText and leaves Value as it is.
				if (this.converter.FormatString != value)
				{
					this.converter.FormatString = value;
					OnPropertyChanged("ValueText");
				}
			}
		}

		public double ValueMultiplier
		{
			get
			{
				return this.converter.Multiplier;
			}
			set
			{
				// The multiplier affects only the converter's output, so only ValueText is
				// re-raised.
				if (this.converter.Multiplier != value)
				{
					this.converter.Multiplier = value;
					OnPropertyChanged("ValueText");
				}
			}
		}
	}
}
