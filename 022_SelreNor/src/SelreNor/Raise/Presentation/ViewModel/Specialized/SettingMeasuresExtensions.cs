/*
 * Pairs a raw number with the unit currently chosen in an ISettingMeasures, and builds a composite
 * format template for angle text.
 */
using SelreNor.Raise.Measures;

namespace SelreNor.Raise.Presentation.ViewModel.Specialized
{
	public static class SettingMeasuresExtensions
	{
		public static Distance GetDistance(this ISettingMeasures usingMeasures, double measureValue)
		{
			return new Distance(measureValue, usingMeasures.DistanceMeasure);
		}

		public static Angle GetAngle(this ISettingMeasures usingMeasures, double measureValue)
		{
			return new Angle(measureValue, usingMeasures.AngleMeasure);
		}

		public static Time GetTime(this ISettingMeasures usingMeasures, double measureValue)
		{
			return new Time(measureValue, usingMeasures.TimeMeasure);
		}

		public static string GetAngleTemplateString(this ISettingMeasures usingMeasures)
		{
			// With AngleTextFormat "F2" the template is "{0:F2}", while a null, empty or
			// whitespace format gives the plain "{0}".
			return string.IsNullOrWhiteSpace(usingMeasures.AngleTextFormat) ? "{0}" :
				("{0:" + usingMeasures.AngleTextFormat + "}");
		}
	}
}
