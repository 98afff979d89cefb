using System;
using System.Diagnostics.Contracts;

namespace Raise.Measures
{
	/// <summary>
	///   Provides the multiple <see cref="Distance"/> measures.
	/// </summary>
	internal sealed class DistanceProvider : PositiveDoubleMeasureProvider<IDistanceMeasure, DistanceProvider>
	{
		#region Constructors

		/// <summary>
		///   Initializes a new instance of the <see cref="DistanceProvider"/> class.
		/// </summary>
		private DistanceProvider()
		{
		  // Nothing to do.
		}

		#endregion
		#region Properties

		/// <summary>
		///   Gets the default measure.
		/// </summary>
		/// <value>The default measure.</value>
		protected override IDistanceMeasure DefaultMeasure { get { return DistanceMeasures.Metre; } }
		/// <summary>
		///   Gets the invariant measure.
		/// </summary>
		/// <value>The invariant measure.</value>
		protected override IDistanceMeasure InvariantMeasure { get { return DistanceMeasures.Metre; } }
		/// <summary>
		///   Gets the epsilon value in the invariant measure.
		/// </summary>
		/// <value>The epsilon value in the invariant measure.</value>
		protected override double EpsilonInvariantValue
		{
			get
			{
				// One micrometre when the invariant measure is the metre.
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
		/// <param name="value">A distance value.</param>
		/// <param name="format">The numeric format string.</param>
		/// <param name="formatProvider">The format provider used to format the value.</param>
		/// <returns>The string representation of the value.</returns>
		protected override string GetString(DoubleMeasureValue<IDistanceMeasure> value, string format, IFormatProvider formatProvider)
		{
		  var valueInMetre = Get(value, DistanceMeasures.Metre);
		  // Picks the largest metric unit not above the value: 0.005 m shows as 5.0 mm, 0.05 m as
		  // 5.0 cm, 0.5 m as 5.0 dm. Anything from 1 m upward stays in metres, so inches are never
		  // chosen here.
		  var measure =
				valueInMetre < 0.01 ? DistanceMeasures.Millimetre :
				valueInMetre < 0.1 ? DistanceMeasures.Centimetre :
				valueInMetre < 1d ? DistanceMeasures.Decimetre :
				DistanceMeasures.Metre;
		  var resultingValue = Get(value, measure);
		  // With no format given, one decimal place is shown.
		  var valueString = GetValueString(resultingValue, (format ?? "F1"), formatProvider);

			return valueString + " " + measure.ShortName;
		}

		#endregion
	}
}
