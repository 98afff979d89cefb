using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;

namespace Raise.Measures
{
	/// <summary>
	///   Provides angle measure instances.
	/// </summary>
	public static class AngleMeasures
	{
		/// <summary>
		///   Gets the radian angle measure.
		/// </summary>
		/// <value>The radian angle measure.</value>
		[Pure]
		public static IAngleMeasure Radian
		{
			get
			{
				// Each measure is a single shared instance, so measures can be compared by
				// reference.
				var result = Singleton<RadianAngleMeasure>.Instance;

				Contract.Ensures(result != null);

				return result;
			}
		}
		/// <summary>
		///   Gets the degree angle measure.
		/// </summary>
		/// <value>The degree angle measure.</value>
		[Pure]
		public static IAngleMeasure Degree
		{
			get
			{
				var result = Singleton<DegreeAngleMeasure>.Instance;

				Contract.Ensures(result != null);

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
