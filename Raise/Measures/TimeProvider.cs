using System;
using System.Diagnostics.Contracts;

namespace Raise.Measures
{
	/// <summary>
	///   Provides the multiple <see cref="Time"/> measures.
	/// </summary>
	internal sealed class TimeProvider : PositiveDoubleMeasureProvider<ITimeMeasure, TimeProvider>
	{
		#region Constructors

		/// <summary>
		///   Initializes a new instance of the <see cref="TimeProvider"/> class.
		/// </summary>
		private TimeProvider()
		{
		  // Nothing to do.
		}

		#endregion
		#region Properties

		/// <summary>
		///   Gets the default measure.
		/// </summary>
		/// <value>The default measure.</value>
		protected override ITimeMeasure DefaultMeasure { get { return TimeMeasures.Second; } }
		/// <summary>
		///   Gets the invariant measure.
		/// </summary>
		/// <value>The invariant measure.</value>
		protected override ITimeMeasure InvariantMeasure { get { return TimeMeasures.Second; } }
		/// <summary>
		///   Gets the epsilon value in the invariant measure.
		/// </summary>
		/// <value>The epsilon value in the invariant measure.</value>
		protected override double EpsilonInvariantValue
		{
			get
			{
				// One microsecond when the invariant measure is the second; values closer than
				// this are treated as equal by the base provider.
				var result = 1e-06;

				Contract.Ensures(result > 0d);

				return result;
			}
		}

		#endregion
		#region Methods

		/// <summary>
		///   Returns the default string representation of the value.
		/// </summary>
		/// <param name="value">A time value.</param>
		/// <param name="format">The numeric format string.</param>
		/// <param name="formatProvider">The format provider used to format the value.</param>
		/// <returns>The string representation of the value.</returns>
		protected override string GetString(DoubleMeasureValue<ITimeMeasure> value, string format, IFormatProvider formatProvider)
		{
		  var valueInSecond = Get(value, TimeMeasures.Second);
		  // Picks a readable unit: 0.05 s shows as milliseconds, 90 s as 1.5 min, 7200 s as 2.0 h.
		  // The hour test must come before the minute test, or hours would never be chosen.
		  var measure =
				valueInSecond < 0.1 ? TimeMeasures.Millisecond :
				valueInSecond >= 3600d ? TimeMeasures.Hour :
				valueInSecond >= 60d ? TimeMeasures.Minute :
				TimeMeasures.Second;
		  var resultingValue = Get(value, measure);
		  // With no format given, one decimal place is shown.
		  var valueString = GetValueString(resultingValue, format ?? "F1", formatProvider);

			return valueString + " " + measure.ShortName;
		}

		#endregion
	}
}
