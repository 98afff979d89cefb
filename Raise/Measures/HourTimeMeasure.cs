namespace Raise.Measures
{

using System;
using System.Diagnostics.Contracts;

/// <summary>
/// Implements the standard time measurement in <em>hours</em> (60 minutes per hour).
/// </summary>
internal sealed class HourTimeMeasure : TimeRelativeToSecondMeasure<HourTimeMeasure>
{

	#region Constants constructors/finalizer ███████████████████████████

		/// <summary>The amount of seconds in one hour.</summary>
		public const Double SecondsInHour = 60.0 * 60.0;

		/// <summary>
		/// The base class takes the size of one second expressed in this unit: 1 / 3600 hours,
		/// about 0.000277778.
		/// </summary>
		private const Double hoursInSecond = 1.0 / SecondsInHour;

		/// <summary>
		/// Private, so instances come only from the generic base, presumably as a single shared
		/// instance.
		/// </summary>
		private HourTimeMeasure() : base(hoursInSecond) {}

	#endregion
	#region Properties implementation ██████████████████████████████████

		/// <summary>
		/// Gets the name of the measure.
		/// </summary>
		/// <ensures>result != null</ensures>
		public override String Name
		{
			get
			{
				// Read from the resource file on every call, so the name follows the current UI
				// culture.
				string contractResult = Raise.Properties.Resources.Time_Name_Hour;
				string result = contractResult;
				Contract.Ensures(!ReferenceEquals(result, null));
				return result;
			}
		}

		/// <summary>
		/// Gets the short name of the measure.
		/// </summary>
		/// <ensures>result != null</ensures>
		public override String ShortName
		{
			get
			{
				// Resolved per call like Name, so it is localized in the same way.
				string contractResult = Raise.Properties.Resources.Time_ShortName_Hour;
				string result = contractResult;
				Contract.Ensures(!ReferenceEquals(result, null));
				return result;
			}
		}

	#endregion
}
}
