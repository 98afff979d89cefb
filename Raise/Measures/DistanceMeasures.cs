namespace Raise.Measures
{
using Ralsavel.ObjectModel;
using Raise;
using Raise.Properties;
using System.Diagnostics.Contracts;

/// <summary>
/// Provides common implementations of <see cref="IDistanceMeasure"/>.
/// </summary>
public static class DistanceMeasures
{

	/// <summary>
	/// Gets a measure in <see cref="Resources.Distance_Name_Metre"/>.
	/// </summary>
	public static IDistanceMeasure Metre
	{
		get {
			// Every call returns the same shared instance, so callers may compare units by
			// reference.
			IDistanceMeasure contractResult = Singleton<MetreDistanceMeasure>.Instance;
			IDistanceMeasure result = contractResult;
			Contract.Ensures(!ReferenceEquals(result, null));
			return result;
		}
	}

	/// <summary>
	/// Gets a measure in <see cref="Resources.Distance_Name_Decimetre"/>.
	/// </summary>
	public static IDistanceMeasure Decimetre
	{
		get {
			// Same shared-instance rule as Metre; DistanceMeasures creates no instance of its own.
			IDistanceMeasure contractResult = Singleton<DecimetreDistanceMeasure>.Instance;
			IDistanceMeasure result = contractResult;
			Contract.Ensures(!ReferenceEquals(result, null));
			return result;
		}
	}

	/// <summary>
	/// Gets a measure in <see cref="Resources.Distance_Name_Centimetre"/>.
	/// </summary>
	public static IDistanceMeasure Centimetre
	{
		get {
			// The conversion factor belongs to the unit class; this property only exposes the
			// shared instance.
			IDistanceMeasure contractResult = Singleton<CentimetreDistanceMeasure>.Instance;
			IDistanceMeasure result = contractResult;
			Contract.Ensures(!ReferenceEquals(result, null));
			return result;
		}
	}

	/// <summary>
	/// Gets a measure in <see cref="Resources.Distance_Name_Millimetre"/>.
	/// </summary>
	public static IDistanceMeasure Millimetre
	{
		get {
			// Same shared-instance rule as Metre; DistanceMeasures creates no instance of its own.
			IDistanceMeasure contractResult = Singleton<MillimetreDistanceMeasure>.Instance;
			IDistanceMeasure result = contractResult;
			Contract.Ensures(!ReferenceEquals(result, null));
			return result;
		}
	}

	/// <summary>
	/// Gets a measure in <see cref="Resources.Distance_Name_Inch"/>.
	/// </summary>
	public static IDistanceMeasure Inch
	{
		get {
			// The only non-metric unit here; its factor to metres is defined by
			// InchDistanceMeasure.
			IDistanceMeasure contractResult = Singleton<InchDistanceMeasure>.Instance;
			IDistanceMeasure result = contractResult;
			Contract.Ensures(!ReferenceEquals(result, null));
			return result;
		}
	}

	/// <summary>
	/// Makes the names of the measures follow the current UI culture.
	/// </summary>
	public static void UpdateLocalization()
	{
		Properties.Resources.Culture = System.Globalization.CultureInfo.CurrentUICulture;
	}
}
}
