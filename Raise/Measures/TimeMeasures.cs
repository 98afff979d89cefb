/*
 * Exposes four time-measure singletons through the ITimeMeasure interface, so callers never touch
 * the internal classes, and lets the resource culture be refreshed on demand.
 */
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;

namespace Raise.Measures
{
	public static class TimeMeasures
	{
		public static ITimeMeasure Second
		{
			get
			{
				Contract.Ensures(Contract.Result<ITimeMeasure>() != null);
				// Each read returns the shared instance, so repeated reads are equal by reference.
				ITimeMeasure retVal = SecondTimeMeasure.Instance;
				return retVal;
			}
		}

		public static ITimeMeasure Millisecond
		{
			get
			{
				Contract.Ensures(Contract.Result<ITimeMeasure>() != null);
				ITimeMeasure retVal = MillisecondTimeMeasure.Instance;
				return retVal;
			}
		}

		public static ITimeMeasure Minute
		{
			get
			{
				Contract.Ensures(Contract.Result<ITimeMeasure>() != null);
				ITimeMeasure retVal = MinuteTimeMeasure.Instance;
				return retVal;
			}
		}

		public static ITimeMeasure Hour
		{
			get
			{
				Contract.Ensures(Contract.Result<ITimeMeasure>() != null);
				ITimeMeasure retVal = HourTimeMeasure.Instance;
				return retVal;
			}
		}

		/// <summary>
		/// Makes the names of the measures follow the current UI culture.
		/// </summary>
		public static void UpdateLocalization()
		{
			// Resource lookups made after this call use the culture captured here; call it again
			// whenever CurrentUICulture changes.
			Properties.Resources.Culture = System.Globalization.CultureInfo.CurrentUICulture;
		}
	}
}
